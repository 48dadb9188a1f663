using UnityEngine;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// Loads prefabs by name. A prefab is loaded the way a scene is, its root saved inactive, and
	/// is kept active under an inactive holder, so it stays a template: only its clones come alive.
	/// </summary>
	public class PrefabLoader : SceneLoader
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

		protected override void OnRootLoaded(GameObject root)
		{
			root.transform.SetParent(Holder);
			root.SetActive(true);
		}
	}
}
