// Stand-in for the Unity engine (UnityEngine core): only the members the game's scripts call, doing
// the plain work those calls need. Host.cs drives it like the engine's player loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class Object {
		public string name;
		internal bool m_destroyed;

		/// <summary>
		/// The delay t is ignored here: the object is queued and removed between frames, unlike
		/// Unity, which waits t seconds.
		/// </summary>
		public static void Destroy( Object obj, float t = 0.0f ) {
			Host.QueueDestroy( obj );
		}
		public static void DontDestroyOnLoad( Object obj ) {
			GameObject go = obj as GameObject ?? ( (Component)obj ).gameObject;
			go.m_keep = true;
		}
	}

	[AttributeUsage( AttributeTargets.Field )]
	public class SerializeField : Attribute {
	}

	public sealed class GameObject : Object {
		internal bool m_active = true;
		internal bool m_keep;
		internal readonly List<Component> m_components = new List<Component>();
		public Transform transform { get; }

		public GameObject( string name ) {
			this.name = name;
			// Every object gets a RectTransform here; Unity gives a new GameObject a plain
			// Transform.
			transform = new RectTransform();
			transform.m_gameObject = this;
			m_components.Add( transform );
			Host.s_objects.Add( this );
		}

		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy {
			get { return m_active && !m_destroyed && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); }
		}
		/// <summary>
		/// No OnEnable or OnDisable runs here, unlike Unity.
		/// </summary>
		public void SetActive( bool value ) {
			m_active = value;
		}

		public static GameObject Find( string name ) {
			foreach ( GameObject go in Host.s_objects ) {
				if ( go.name == name && go.activeInHierarchy ) {
					return go;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : class {
			foreach ( Component c in m_components ) {
				if ( c is T t ) {
					return t;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			return m_components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent( typeof( T ) );
		}
		public Component AddComponent( Type type ) {
			Component c = (Component)Activator.CreateInstance( type, true );
			c.m_gameObject = this;
			c.name = name;
			m_components.Add( c );
			Host.Added( c );
			return c;
		}
	}

	public class Component : Object {
		internal GameObject m_gameObject;
		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public T GetComponent<T>() where T : class {
			return m_gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool m_started;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component {
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		public Quaternion rotation;

		public Transform parent { get { return m_parent; } }
		public void SetParent( Transform p ) {
			SetParent( p, true );
		}
		public void SetParent( Transform p, bool worldPositionStays ) {
			if ( m_parent != null ) {
				m_parent.m_children.Remove( this );
			}
			m_parent = p;
			if ( p != null ) {
				p.m_children.Add( this );
			}
		}
		public int childCount { get { return m_children.Count; } }
		public Transform GetChild( int index ) {
			return m_children[index];
		}
		// A child by name; inactive children are found too.
		public Transform Find( string name ) {
			// Only a direct child's name matches here; Unity's Find also takes a path through
			// several levels.
			return m_children.Find( c => c.gameObject.name == name );
		}
		public void SetAsLastSibling() {
			if ( m_parent != null ) {
				m_parent.m_children.Remove( this );
				m_parent.m_children.Add( this );
			}
		}
	}

	public class RectTransform : Transform {
	}

	public struct Vector2 {
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler( float x, float y, float z ) {
			return new Quaternion { eulerAngles = new Vector3( x, y, z ) };
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color( float r, float g, float b, float a = 1.0f ) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color( 1, 1, 1, 1 ); } }
		public static Color black { get { return new Color( 0, 0, 0, 1 ); } }
		public static Color clear { get { return new Color( 0, 0, 0, 0 ); } }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		// Where save files go; the host or a test may point it elsewhere.
		public static string persistentDataPath = Path.Combine( Directory.GetCurrentDirectory(), "save" );
		public static SystemLanguage systemLanguage {
			get {
				// Read from the LANG environment variable here, unlike Unity, which reports the
				// device's language.
				string lang = Environment.GetEnvironmentVariable( "LANG" ) ?? "";
				return lang.StartsWith( "ja" ) ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
		public static void OpenURL( string url ) {
			Host.Out.WriteLine( "open: " + url );
		}
		public static void Quit() {
			// Only prints and sets a flag here; Unity closes the player.
			Host.Out.WriteLine( "quit" );
			Host.QuitRequested = true;
		}
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public class Sprite : Object {
		public Sprite( string name ) { this.name = name; }
	}

	// A picture's pixels: what Apply hands on is what is shown.
	public class Texture2D : Object {
		readonly Color[] m_pixels;
		internal Color[] m_shown;
		public Texture2D( int width, int height ) { m_pixels = new Color[width * height]; m_shown = new Color[width * height]; }
		public void SetPixels( Color[] colors ) {
			colors.CopyTo( m_pixels, 0 );
		}
		public void Apply() {
			m_pixels.CopyTo( m_shown, 0 );
		}
	}

	// Missing sound is a blank placeholder: a clip is a name.
	public class AudioClip : Object {
		public AudioClip( string name ) { this.name = name; }
	}

	// The speaker: Play prints the clip's name; every clip lasts one second.
	public class AudioSource : Behaviour {
		const float CLIP_LENGTH = 1.0f;
		public AudioClip clip;
		public bool loop;
		public float volume = 1.0f;
		public bool isPlaying { get; private set; }
		float m_time;
		bool m_pause;

		public void Play() {
			if ( clip == null ) {
				return;
			}
			Host.Out.WriteLine( "sound: " + clip.name + ( loop ? " (loop)" : "" ) );
			isPlaying = true;
			m_pause = false;
			m_time = 0;
		}
		public void Stop() {
			if ( isPlaying ) {
				Host.Out.WriteLine( "stop: " + clip.name );
			}
			isPlaying = false;
		}
		/// <summary>
		/// isPlaying stays true while paused here, whereas Unity reports false, so here a paused SE
		/// channel still counts as busy.
		/// </summary>
		public void Pause() {
			m_pause = true;
		}
		public void UnPause() {
			m_pause = false;
		}
		void Update() {
			if ( isPlaying && !m_pause ) {
				m_time += Time.deltaTime;
				if ( !loop && m_time >= CLIP_LENGTH ) {
					isPlaying = false;
				}
			}
		}
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	// Every state lasts one second on every layer; any parameter change starts the state again,
	// and the trigger "Reset" returns to the idle state, which stays at 0.
	public class Animator : Behaviour {
		float m_time;
		bool m_running;

		public void SetTrigger( string name ) {
			m_time = 0;
			m_running = name != "Reset";
		}
		public void SetBool( string name, bool value ) {
			SetTrigger( name );
		}
		public void SetInteger( string name, int value ) {
			SetTrigger( name );
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo( int layerIndex ) {
			return new AnimatorStateInfo { normalizedTime = m_time };
		}
		void Update() {
			if ( m_running ) {
				m_time += Time.deltaTime;
			}
		}
	}

	public class TextAsset : Object {
		readonly byte[] m_bytes;
		public TextAsset( string name, byte[] bytes ) { this.name = name; m_bytes = bytes; }
		public string text { get { return new UTF8Encoding( false ).GetString( m_bytes ).TrimStart( '\uFEFF' ); } }
	}

	// The play scene only declares one.
	public class ResourceRequest {
	}

	// Reads the files of src/Resources/ copied beside the program; the extension may be left out.
	public static class Resources {
		public static T Load<T>( string path ) where T : Object {
			string file = Path.Combine( Host.ResourcesPath, path );
			if ( !File.Exists( file ) ) {
				string[] found = Directory.Exists( Path.GetDirectoryName( file ) )
					? Directory.GetFiles( Path.GetDirectoryName( file ), Path.GetFileName( file ) + ".*" ) : new string[0];
				if ( found.Length == 0 ) {
					return null;
				}
				file = found[0];
			}
			// Every file becomes a TextAsset, so any other T gives null here, while Unity loads
			// that type.
			return new TextAsset( Path.GetFileName( path ), File.ReadAllBytes( file ) ) as T;
		}
	}

	public static class JsonUtility {
		public static T FromJson<T>( string json ) {
			return JsonSerializer.Deserialize<T>( json, new JsonSerializerOptions { IncludeFields = true } );
		}
	}
}
