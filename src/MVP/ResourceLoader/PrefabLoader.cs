using UnityEngine;
using BridaFen.MVP.ResourceLoader.Messages;

namespace BridaFen.MVP.ResourceLoader
{
	/// <summary>
	/// Loads prefabs by name. A prefab is loaded the way a scene is, its root saved inactive, and
	/// its root is kept under an inactive holder. That root was injected as a scene's objects are,
	/// so it acts on the game's events as a shown popup does (a dialog closes itself at a scene push);
	/// a prefab asset never does, and never dies. The template is therefore a copy of the root, active
	/// under the inactive holder, which nothing wakes or injects: only its clones come alive.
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

		protected override GameObject OnRootLoaded(GameObject root)
		{
			root.transform.SetParent(Holder);
			root.SetActive(true);
			GameObject template = Instantiate(root, Holder);
			template.name = root.name;
			return template;
		}

		/// <summary>
		/// The template goes with the root's scene.
		/// </summary>
		protected override void ProcessUnloadNow(ProcessRequest request, UnloadResponse response)
		{
			Destroy(GetResource(request.ResourceName));
			base.ProcessUnloadNow(request, response);
		}
	}
}
