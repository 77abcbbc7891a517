// Plays the game as a person would: each line is a click as a Unity button's listener makes it,
// `<object name> <method> [args]`, or `wait <seconds>`; a click is followed by one second of frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player {
	/// <summary>
	/// One frame at 60 fps; Wait advances time in steps of this size.
	/// </summary>
	const float FRAME = 1.0f / 60.0f;
	/// <summary>
	/// Writer for every line of output; Boot also hands it to Host.Out.
	/// </summary>
	readonly TextWriter m_out;

	public Player( TextWriter output ) {
		m_out = output;
	}

	public void Boot() {
		// Host is reset before the scene factories are registered and BootScene is loaded, and
		// then one second of frames runs so the boot scene can start and move on.
		Host.Reset();
		Host.Out = m_out;
		SceneBuilder.Register();
		SceneManager.LoadScene( "BootScene" );
		Wait( 1.0f );
		Report();
	}

	public void Do( string line ) {
		// Several spaces or tabs count as one separator. A blank line or one starting with '#'
		// returns before it is echoed.
		string[] word = line.Split( new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
		if ( word.Length == 0 || word[0].StartsWith( "#" ) ) {
			return;
		}
		m_out.WriteLine( "> " + line.Trim() );
		if ( word[0] == "wait" ) {
			// "wait" needs a second word; without one, word[1] throws.
			Wait( float.Parse( word[1], CultureInfo.InvariantCulture ) );
		} else {
			// A line with only an object name passes an empty method name, which matches no method
			// and ends in "no handler".
			Click( word[0], word.Length > 1 ? word[1] : "", word.Skip( 2 ).ToArray() );
			Wait( 1.0f );
		}
		Report();
	}

	public void Wait( float seconds ) {
		// The stop at seconds - FRAME/2 absorbs float drift: 1.0 s gives 60 steps (t = 0 … 59/60),
		// 0.5 s gives 30, and any value up to half a frame gives none.
		for ( float t = 0; t < seconds - FRAME / 2; t += FRAME ) {
			Host.Step( FRAME );
		}
	}

	// Calls the public method of that name on a component of the active object.
	void Click( string objectName, string method, string[] args ) {
		// Only an active object can be found; otherwise nothing is invoked.
		GameObject go = GameObject.Find( objectName );
		if ( go == null ) {
			m_out.WriteLine( "no active object: " + objectName );
			return;
		}
		// Components and their overloads are tried in order. The first method whose parameters
		// Parse can fill from the args is invoked, and only that one.
		foreach ( MonoBehaviour c in go.GetComponents<MonoBehaviour>() ) {
			foreach ( MethodInfo m in c.GetType().GetMethods( BindingFlags.Public | BindingFlags.Instance ) ) {
				if ( m.Name != method ) {
					continue;
				}
				object[] values = Parse( m.GetParameters(), args );
				if ( values != null ) {
					m.Invoke( c, values );
					return;
				}
			}
		}
		// Reached when no component has a public method of that name whose parameters accept these
		// args.
		m_out.WriteLine( "no handler: " + objectName + " " + method + " " + string.Join( " ", args ) );
	}

	/// <summary>
	/// Maps args to parameters from left to right. A PointerEventData parameter takes two args as
	/// the x and y of its position; any other parameter takes one. Parameters after the last arg
	/// use their defaults. Example: (int linkId) with ["3"] gives [3], and with ["3", "4"] gives
	/// null because an arg is left over.
	/// </summary>
	static object[] Parse( ParameterInfo[] parameters, string[] args ) {
		List<object> values = new List<object>();
		int a = 0;
		foreach ( ParameterInfo p in parameters ) {
			Type t = p.ParameterType;
			if ( t == typeof( PointerEventData ) ) {
				if ( a + 2 > args.Length ) {
					return null;
				}
				values.Add( new PointerEventData { position = new Vector2( float.Parse( args[a], CultureInfo.InvariantCulture ), float.Parse( args[a + 1], CultureInfo.InvariantCulture ) ) } );
				a += 2;
			} else if ( a < args.Length ) {
				string s = args[a++];
				// An arg that fails to parse as its parameter's type returns null; it does not
				// fall back to a string.
				if ( t == typeof( int ) && int.TryParse( s, out int i ) ) {
					values.Add( i );
				} else if ( t == typeof( float ) && float.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f ) ) {
					values.Add( f );
				} else if ( t == typeof( bool ) && bool.TryParse( s, out bool b ) ) {
					values.Add( b );
				} else if ( t.IsEnum && Enum.TryParse( t, s, out object e ) ) {
					values.Add( e );
				} else if ( t == typeof( string ) ) {
					values.Add( s );
				} else {
					return null;
				}
			} else if ( p.HasDefaultValue ) {
				values.Add( p.DefaultValue );
			} else {
				return null;
			}
		}
		// Every arg must be used, or this overload is rejected.
		return a == args.Length ? values.ToArray() : null;
	}

	// What a player sees: the scene, the room, the texts, the pictures on screen (a turned one with its
	// angle) and where a shown list is scrolled to.
	public void Report() {
		// The room number is only shown on the play screen.
		string room = Host.SceneName == "GameMainScene" ? "  room " + GlobalData.GetBgNo() : "";
		m_out.WriteLine( "scene: " + Host.SceneName + room );
		List<string> texts = new List<string>();
		List<string> pictures = new List<string>();
		List<string> scrolls = new List<string>();
		foreach ( GameObject go in Host.Objects ) {
			if ( !go.activeInHierarchy ) {
				continue;
			}
			foreach ( Text text in go.GetComponents<Text>() ) {
				if ( text.enabled && text.text != "" ) {
					texts.Add( text.text.Replace( "\n", " " ) );
				}
			}
			// Degrees around z, from 0 to 360; an angle is appended only when it is not zero.
			float turn = go.transform.rotation.eulerAngles.z;
			foreach ( Image image in go.GetComponents<Image>() ) {
				// A fully transparent picture, such as a character set to Color.clear, is left
				// out.
				if ( image.enabled && image.sprite != null && image.color.a > 0 ) {
					pictures.Add( image.sprite.name + ( turn != 0 ? " (" + turn + "°)" : "" ) );
				}
			}
			// A drawn picture: its owner's name and how many of its pixels are not white.
			foreach ( RawImage raw in go.GetComponents<RawImage>() ) {
				if ( raw.enabled && raw.texture != null ) {
					Transform owner = go.transform;
					// The root object's name tells which screen or room the drawing belongs to.
					while ( owner.parent != null ) {
						owner = owner.parent;
					}
					pictures.Add( owner.gameObject.name + "/" + go.name + " (" + raw.texture.m_shown.Count( c => !c.Equals( Color.white ) ) + " drawn)" );
				}
			}
			foreach ( ScrollRect scroll in go.GetComponents<ScrollRect>() ) {
				if ( scroll.enabled ) {
					// 1.00 is the top of the list and 0.00 the bottom.
					scrolls.Add( scroll.verticalNormalizedPosition.ToString( "0.00", CultureInfo.InvariantCulture ) );
				}
			}
		}
		m_out.WriteLine( "texts: " + string.Join( " | ", texts ) );
		m_out.WriteLine( "pictures: " + string.Join( ", ", pictures ) );
		// The scroll line appears only when some list is shown.
		if ( scrolls.Count > 0 ) {
			m_out.WriteLine( "scroll: " + string.Join( ", ", scrolls ) );
		}
	}
}
