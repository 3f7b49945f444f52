// Unity engine stand-in: scenes by name; a scene named N holds one GameObject N carrying the MonoBehaviour class named N (plain replacement; the engine is not rebuilt here).
using UnityEngine.Events;
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal static readonly Scene DontDestroyOnLoad = new Scene("DontDestroyOnLoad");
		readonly string sceneName;
		internal Scene(string name) { sceneName = name; }
		public string name { get { return sceneName; } }
		public bool isLoaded { get { return !string.IsNullOrEmpty(sceneName); } }
		public static bool operator ==(Scene a, Scene b) { return a.sceneName == b.sceneName; }
		public static bool operator !=(Scene a, Scene b) { return a.sceneName != b.sceneName; }
		public override bool Equals(object other) { return other is Scene s && s == this; }
		public override int GetHashCode() { return sceneName == null ? 0 : sceneName.GetHashCode(); }
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene("");

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		internal static void RaiseLoaded(Scene scene, LoadSceneMode mode) { sceneLoaded?.Invoke(scene, mode); }

		public static Scene GetActiveScene() { return active; }

		/// <summary>As in Unity, the load happens at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Host.QueueLoad(sceneName, mode, null); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			Host.QueueLoad(sceneName, mode, op);
			return op;
		}
		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			Host.UnloadScene(sceneName);
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			return op;
		}
	}
}
