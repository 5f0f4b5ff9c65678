// Stand-in for Unity's UnityEngine.SceneManagement: scenes are filled by whoever handles
// sceneLoaded (the example plays that part), loads take effect at the end of the frame and unloads
// at once.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public class Scene
	{
		public string name;
		public bool isLoaded;
		internal List<GameObject> roots = new List<GameObject> ();

		public GameObject[] GetRootGameObjects ()
		{
			return roots.ToArray ();
		}
	}

	public static class SceneManager
	{
		static List<Scene> scenes = new List<Scene> ();
		static List<KeyValuePair<string, LoadSceneMode>> pending = new List<KeyValuePair<string, LoadSceneMode>> ();
		static Scene active;
		static Scene loading;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static int sceneCount {
			get { return scenes.Count; }
		}

		public static Scene GetSceneAt (int index)
		{
			return scenes [index];
		}

		public static Scene GetActiveScene ()
		{
			return active;
		}

		public static void LoadScene (string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			pending.Add (new KeyValuePair<string, LoadSceneMode> (sceneName, mode));
		}

		public static bool UnloadScene (string sceneName)
		{
			Scene scene = scenes.FirstOrDefault (s => s.name == sceneName);
			if (scene == null) return false;
			Unload (scene);
			return true;
		}

		static void Unload (Scene scene)
		{
			foreach (GameObject root in scene.roots) root.MarkDestroyed ();
			scene.isLoaded = false;
			scenes.Remove (scene);
			if (active == scene) active = scenes.FirstOrDefault ();
		}

		/// <summary>
		/// Runs at the end of each frame: applies the loads asked for during it, in order.
		/// </summary>
		internal static void ApplyPendingLoads ()
		{
			List<KeyValuePair<string, LoadSceneMode>> loads = pending;
			pending = new List<KeyValuePair<string, LoadSceneMode>> ();
			foreach (KeyValuePair<string, LoadSceneMode> load in loads) {
				if (load.Value == LoadSceneMode.Single)
					foreach (Scene old in scenes.ToList ()) Unload (old);
				Scene scene = new Scene { name = load.Key, isLoaded = true };
				scenes.Add (scene);
				if (load.Value == LoadSceneMode.Single) active = scene;
				loading = scene;
				try {
					if (sceneLoaded != null) sceneLoaded (scene, load.Value);
				} finally {
					loading = null;
				}
			}
		}

		internal static Scene SceneForNewObjects ()
		{
			return loading ?? active;
		}

		/// <summary>
		/// Every active object of the loaded scenes, depth first in scene and creation order.
		/// </summary>
		internal static List<GameObject> AllActiveObjects ()
		{
			return scenes.ToList ().SelectMany (s => s.roots.ToList ()).SelectMany (r => r.Hierarchy ()).Where (go => go.activeInHierarchy).ToList ();
		}
	}
}
