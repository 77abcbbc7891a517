// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement), Addressables
// (UnityEngine.AddressableAssets) and the DOTween namespace the rooms import. The host registers one
// builder per scene name and one factory per Addressables key.
using System;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager {
		public static void LoadScene( string sceneName ) {
			Host.s_nextScene = sceneName;
		}
	}
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
	// Done as soon as it is made; a handler added then runs at once.
	public class AsyncOperationHandle<T> {
		public T Result { get; internal set; }
		public event Action<AsyncOperationHandle<T>> Completed {
			add { value( this ); }
			remove { }
		}
	}
}

namespace UnityEngine.AddressableAssets
{
	using UnityEngine.ResourceManagement.AsyncOperations;

	public static class Addressables {
		public static AsyncOperationHandle<T> Instantiate<T>( object key, Transform parent = null, bool instantiateInWorldSpace = false ) where T : Object {
			GameObject go = Host.Instantiate( (string)key );
			go.transform.SetParent( parent, instantiateInWorldSpace );
			return new AsyncOperationHandle<T> { Result = go as T };
		}
		public static void ReleaseInstance( GameObject instance, float delay ) {
			Object.Destroy( instance, delay );
		}
	}
}

namespace DG.Tweening
{
	// The rooms only import this namespace.
	internal static class DOTweenNamespace {
	}
}
