using System.Collections;
using UnityEngine;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// Loads prefabs by name. A prefab is loaded the way a scene is, and its root is kept under an
	/// inactive holder, so it stays a template: only its clones come alive.
	/// </summary>
	public class PrefabLoader : BaseLoader<GameObject>
	{
		private GameObject _holder;

		private Transform Holder
		{
			get
			{
				if (_holder == null)
				{
					_holder = new GameObject("Prefabs");
					_holder.SetActive(false);
					_holder.transform.SetParent(transform);
				}

				return _holder.transform;
			}
		}

		protected override bool CheckRequestType(ProcessRequest request)
		{
			return request.ResourceType == ResourceType.Prefab;
		}

		protected override IEnumerator ProcessLoad(ProcessRequest request, LoadResponse response)
		{
			response.Update(LoadState.Loading);

			GameObject prefab = null;
			yield return StartCoroutine(SceneLoader.LoadSceneRoot(request.ResourceName, loaded => prefab = loaded));

			if (prefab == null)
			{
				response.Update(LoadState.UnknownResource, "Prefab not found [" + request.ResourceName + "]");
				FinalizeLoadRequest(request.ResourceName);
				yield break;
			}

			prefab.transform.SetParent(Holder);
			AddToResourceLoaded(request.ResourceName, prefab);
			response.Update(LoadState.Loaded, prefab);
		}

		/// <summary>
		/// Prefabs load over frames, so the load starts now and finishes later.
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
			GameObject prefab = GetResource(request.ResourceName) as GameObject;

			if (prefab == null)
			{
				RemoveFromResourceLoaded(request.ResourceName);
				response.Update(UnloadState.AlreadyUnloaded);
				return;
			}

			SceneLoader.UnloadSceneRoot(request.ResourceName, prefab);
			RemoveFromResourceLoaded(request.ResourceName);
			response.Update(UnloadState.Unloaded);
		}
	}
}
