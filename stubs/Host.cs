// Stand-in for the Unity engine's player loop: the host (the start or a test) registers the scene
// builders and Addressables factories, loads a scene and steps frames. Life-cycle methods are found
// by reflection, as Unity finds them: the most derived declaration of any visibility.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host {
		public static TextWriter Out = Console.Out;
		internal static readonly string ResourcesPath = Path.Combine( AppContext.BaseDirectory, "Resources" );
		public static bool QuitRequested;
		public static string SceneName { get; private set; }

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static string s_nextScene;
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> s_prefabs = new Dictionary<string, Func<GameObject>>();
		static readonly List<Object> s_destroy = new List<Object>();
		static List<Behaviour> s_awake;
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

		public static IEnumerable<GameObject> Objects { get { return s_objects; } }

		public static void RegisterScene( string name, Action build ) {
			s_scenes[name] = build;
		}
		public static void RegisterPrefab( string key, Func<GameObject> factory ) {
			s_prefabs[key] = factory;
		}

		// Ends every object and registration: a fresh engine for the next run.
		public static void Reset() {
			foreach ( GameObject go in s_objects.ToArray() ) {
				DestroyNow( go );
			}
			s_objects.Clear();
			s_scenes.Clear();
			s_prefabs.Clear();
			s_destroy.Clear();
			s_nextScene = null;
			SceneName = null;
			QuitRequested = false;
		}

		// One frame: pending loads and destroys, every pending Start, then every Update.
		public static void Step( float deltaTime ) {
			Time.deltaTime = deltaTime;
			BetweenFrames();
			foreach ( Behaviour b in Live() ) {
				if ( !b.m_started && IsRunning( b ) ) {
					b.m_started = true;
					Call( b, "Start" );
				}
			}
			foreach ( Behaviour b in Live() ) {
				if ( b.m_started && IsRunning( b ) ) {
					Call( b, "Update" );
				}
			}
			BetweenFrames();
		}

		internal static GameObject Instantiate( string key ) {
			GameObject go = null;
			Build( () => go = s_prefabs[key]() );
			return go;
		}

		internal static void Added( Component c ) {
			if ( c is Behaviour b ) {
				if ( s_awake != null ) {
					s_awake.Add( b );
				} else {
					Call( b, "Awake" );
				}
			}
		}

		internal static void QueueDestroy( Object obj ) {
			s_destroy.Add( obj );
		}

		// A builder fills the objects' fields before their Awake runs, as a loaded scene does.
		static void Build( Action build ) {
			List<Behaviour> outer = s_awake;
			s_awake = new List<Behaviour>();
			List<Behaviour> awake = s_awake;
			try {
				build();
			} finally {
				s_awake = outer;
			}
			foreach ( Behaviour b in awake ) {
				Call( b, "Awake" );
			}
		}

		static void BetweenFrames() {
			while ( s_destroy.Count > 0 ) {
				Object obj = s_destroy[0];
				s_destroy.RemoveAt( 0 );
				DestroyNow( obj );
			}
			if ( s_nextScene != null ) {
				string name = s_nextScene;
				s_nextScene = null;
				foreach ( GameObject go in s_objects.ToArray() ) {
					if ( go.transform.parent == null && !go.m_keep ) {
						DestroyNow( go );
					}
				}
				SceneName = name;
				Build( s_scenes[name] );
			}
		}

		static void DestroyNow( Object obj ) {
			if ( obj == null || obj.m_destroyed ) {
				return;
			}
			GameObject go = obj as GameObject;
			if ( go == null ) {
				Component c = (Component)obj;
				c.m_destroyed = true;
				Call( c, "OnDestroy" );
				c.gameObject.m_components.Remove( c );
				return;
			}
			foreach ( Transform child in go.transform.m_children.ToArray() ) {
				DestroyNow( child.gameObject );
			}
			go.m_destroyed = true;
			foreach ( Component c in go.m_components ) {
				c.m_destroyed = true;
				Call( c, "OnDestroy" );
			}
			go.transform.SetParent( null );
			s_objects.Remove( go );
		}

		static List<Behaviour> Live() {
			List<Behaviour> list = new List<Behaviour>();
			foreach ( GameObject go in s_objects.ToArray() ) {
				foreach ( Component c in go.m_components ) {
					if ( c is Behaviour b ) {
						list.Add( b );
					}
				}
			}
			return list;
		}

		static bool IsRunning( Behaviour b ) {
			return b.enabled && !b.m_destroyed && b.gameObject.activeInHierarchy;
		}

		// Unity logs an exception thrown by a script (here into the report) and goes on with the next one.
		static void Call( Component c, string method ) {
			Type type = c.GetType();
			if ( !s_methods.TryGetValue( (type, method), out MethodInfo info ) ) {
				for ( Type t = type; t != null && info == null; t = t.BaseType ) {
					info = t.GetMethod( method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null );
				}
				s_methods[(type, method)] = info;
			}
			if ( info == null ) {
				return;
			}
			try {
				info.Invoke( c, null );
			} catch ( TargetInvocationException e ) {
				Out.WriteLine( "error: " + type.Name + "." + method + ": " + e.InnerException );
			}
		}
	}
}
