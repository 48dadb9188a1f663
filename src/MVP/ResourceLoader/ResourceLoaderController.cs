/*
 * Routes load and unload calls by name to a prefab loader or a scene loader. Both loaders are
 * components added lazily to this singleton's GameObject on first use. Queries by resource type
 * pick the loader through GetLoader; a type with no loader reads as not loaded and returns no
 * resource. Loads return a LoadResponse at once. The callback overload polls that response from a
 * coroutine on this object and calls back when IsDone turns true.
 */
using System;
using System.Collections;
using UnityEngine;
using BridaFen.Common.Singleton;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// The one entry point for loading by name: prefabs and scenes each go to their own loader,
	/// which caches what it loaded until it is unloaded.
	/// </summary>
	public class ResourceLoaderController : Singleton<ResourceLoaderController>
	{
		private PrefabLoader _prefabLoader;
		private SceneLoader _sceneLoader;

		private PrefabLoader Prefabs
		{
			get
			{
				// Added only on first access, so later calls reuse the same component.
				if (_prefabLoader == null)
					_prefabLoader = gameObject.AddComponent<PrefabLoader>();

				return _prefabLoader;
			}
		}

		private SceneLoader Scenes
		{
			get
			{
				if (_sceneLoader == null)
					_sceneLoader = gameObject.AddComponent<SceneLoader>();

				return _sceneLoader;
			}
		}

		private ILoader GetLoader(ResourceType type)
		{
			switch (type)
			{
				case ResourceType.Prefab:
					return Prefabs;

				case ResourceType.Scene:
					return Scenes;
			}

			// Any type other than Prefab or Scene has no loader.
			return null;
		}

		public bool IsResourceLoaded(string name, ResourceType type)
		{
			ILoader loader = GetLoader(type);

			return loader != null && loader.IsResourceLoaded(name);
		}

		public UnityEngine.Object GetResource(string name, ResourceType type)
		{
			ILoader loader = GetLoader(type);

			if (loader == null)
				return null;

			return loader.GetResource(name);
		}

		public LoadResponse LoadPrefab(string name)
		{
			return Prefabs.Load(new ProcessRequest(name, ResourceType.Prefab));
		}

		/// <summary>
		/// The callback receives the response once it is done, whatever the outcome.
		/// </summary>
		public LoadResponse LoadPrefab(string name, Action<LoadResponse> callback)
		{
			LoadResponse response = LoadPrefab(name);

			if (callback != null)
				StartCoroutine(WaitForLoad(response, callback));

			return response;
		}

		public UnloadResponse UnloadPrefab(string name)
		{
			return Prefabs.Unload(new ProcessRequest(name, ResourceType.Prefab));
		}

		public LoadResponse LoadScene(string name)
		{
			return Scenes.Load(new ProcessRequest(name, ResourceType.Scene));
		}

		public UnloadResponse UnloadSceneNow(string name)
		{
			return Scenes.UnloadNow(new ProcessRequest(name, ResourceType.Scene));
		}

		private IEnumerator WaitForLoad(LoadResponse response, Action<LoadResponse> callback)
		{
			// Checks once per frame.
			while (!response.IsDone)
				yield return null;

			callback(response);
		}
	}
}
