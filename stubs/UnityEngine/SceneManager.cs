// Stand-in for the Unity engine: SceneManager; scenes are not in the repo, the host's scene builder makes them.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		public string name;

		/// The scene's root objects, inactive ones too.
		public GameObject[] GetRootGameObjects()
		{
			return SceneManager.Roots(name);
		}
	}

	public static class SceneManager
	{
		static readonly Dictionary<string, List<GameObject>> loaded = new Dictionary<string, List<GameObject>>();

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			EngineLoop.Post(() => Load(sceneName, mode));
		}

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation operation = new AsyncOperation();
			EngineLoop.Post(() =>
			{
				Load(sceneName, mode);
				operation.Complete();
			});
			return operation;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			AsyncOperation operation = new AsyncOperation();
			EngineLoop.Post(() =>
			{
				if (loaded.TryGetValue(sceneName, out List<GameObject> roots))
				{
					loaded.Remove(sceneName);
					foreach (GameObject root in roots)
					{
						Object.DestroyImmediate(root);
					}
				}
				operation.Complete();
			});
			return operation;
		}

		static void Load(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in EngineLoop.SceneObjects())
				{
					if (go.transform.parent == null && !go.dontDestroyOnLoad)
					{
						Object.DestroyImmediate(go);
					}
				}
				loaded.Clear();
			}
			// Unity refuses to load a scene that is not in the build and logs an error; here an
			// unknown name with no SceneBuilder still loads, as one empty GameObject named after
			// the scene.
			GameObject root = EngineLoop.SceneBuilder?.Invoke(sceneName) ?? new GameObject(sceneName);
			if (!loaded.TryGetValue(sceneName, out List<GameObject> roots))
			{
				roots = new List<GameObject>();
				loaded[sceneName] = roots;
			}
			roots.Add(root);
		}

		public static Scene GetSceneByName(string name)
		{
			// Unity returns an invalid Scene for a name that is not loaded, while this stub always
			// returns one carrying the name.
			return new Scene { name = name };
		}

		internal static GameObject[] Roots(string sceneName)
		{
			return loaded.TryGetValue(sceneName, out List<GameObject> roots) ? roots.FindAll(root => root != null).ToArray() : new GameObject[0];
		}

		internal static void Restart()
		{
			loaded.Clear();
		}
	}
}
