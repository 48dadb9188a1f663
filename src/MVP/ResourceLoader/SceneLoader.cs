using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// Loads scenes additively by name and keeps each scene's root object as the loaded resource;
	/// unloading destroys that root.
	/// </summary>
	public class SceneLoader : BaseLoader<GameObject>
	{
		protected override bool CheckRequestType(ProcessRequest request)
		{
			return request.ResourceType == ResourceType.Scene;
		}

		protected override IEnumerator ProcessLoad(ProcessRequest request, LoadResponse response)
		{
			response.Update(LoadState.Loading);

			GameObject root = null;
			yield return StartCoroutine(LoadSceneRoot(request.ResourceName, loaded => root = loaded));

			if (root == null)
			{
				response.Update(LoadState.UnknownResource, request.ResourceType + " not found [" + request.ResourceName + "]");
				FinalizeLoadRequest(request.ResourceName);
				yield break;
			}

			root = OnRootLoaded(root);
			AddToResourceLoaded(request.ResourceName, root);
			response.Update(LoadState.Loaded, root);
		}

		/// <summary>
		/// Hands back what is kept as the resource: by default the root itself.
		/// </summary>
		protected virtual GameObject OnRootLoaded(GameObject root)
		{
			return root;
		}

		/// <summary>
		/// Loads take frames, so the load starts now and finishes later.
		/// </summary>
		protected override void ProcessLoadNow(ProcessRequest request, LoadResponse response)
		{
			StartCoroutine(ProcessLoad(request, response));
		}

		protected override IEnumerator ProcessUnload(ProcessRequest request, UnloadResponse response)
		{
			response.Update(UnloadState.Unloading);
			yield return null;

			ProcessUnloadNow(request, response);
		}

		protected override void ProcessUnloadNow(ProcessRequest request, UnloadResponse response)
		{
			GameObject root = GetResource(request.ResourceName) as GameObject;

			if (root == null)
			{
				RemoveFromResourceLoaded(request.ResourceName);
				response.Update(UnloadState.AlreadyUnloaded);
				return;
			}

			UnloadSceneRoot(request.ResourceName, root);
			RemoveFromResourceLoaded(request.ResourceName);
			response.Update(UnloadState.Unloaded);
		}

		/// <summary>
		/// Loads the scene additively and hands over its root object, which carries the scene's
		/// name (a path's last part, under roots named by the others); null when there is none.
		/// Looked up among the scene's roots, so a root saved inactive, as a prefab's, is found too.
		/// </summary>
		public static IEnumerator LoadSceneRoot(string sceneName, Action<GameObject> onLoaded)
		{
			AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

			while (!operation.isDone)
				yield return null;

			string[] path = sceneName.Split(new[] { '/' }, 2);
			Transform root = SceneManager.GetSceneByName(sceneName).GetRootGameObjects().Where(r => r.name == path[0]).Select(r => r.transform).FirstOrDefault();
			if (root != null && path.Length > 1)
				root = root.Find(path[1]);

			onLoaded(root == null ? null : root.gameObject);
		}

		/// <summary>
		/// The root is hidden at once and destroyed with its scene.
		/// </summary>
		public static void UnloadSceneRoot(string sceneName, GameObject root)
		{
			root.SetActive(false);
			SceneManager.UnloadSceneAsync(sceneName);
		}
	}
}
