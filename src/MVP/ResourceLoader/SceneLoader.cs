using System.Collections;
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
			yield return null;

			ProcessLoadNow(request, response);
		}

		protected override void ProcessLoadNow(ProcessRequest request, LoadResponse response)
		{
			GameObject root = LoadSceneRoot(request.ResourceName);

			if (root == null)
			{
				response.Update(LoadState.UnknownResource, "Scene not found [" + request.ResourceName + "]");
				FinalizeLoadRequest(request.ResourceName);
				return;
			}

			AddToResourceLoaded(request.ResourceName, root);
			response.Update(LoadState.Loaded, root);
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

			Destroy(root);
			RemoveFromResourceLoaded(request.ResourceName);
			response.Update(UnloadState.Unloaded);
		}

		/// <summary>
		/// The scene's root object carries the scene's name.
		/// </summary>
		public static GameObject LoadSceneRoot(string sceneName)
		{
			SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);

			return GameObject.Find(sceneName);
		}
	}
}
