using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Common.ObjectPool.Sync
{
	/// <summary>
	/// Pooled copies of a prefab shown under a content transform, such as the rows of a list.
	/// </summary>
	public class PrefabInstanceProvider : GameObjectSyncPool
	{
		[SerializeField]
		private Transform content;

		private readonly List<GameObject> shown = new List<GameObject>();

		private void Awake()
		{
			AutoIncreasePool = true;
		}

		/// <summary>
		/// A copy placed last under the content.
		/// </summary>
		public GameObject InstantiateResource()
		{
			GameObject instance = GetObject();
			instance.transform.SetParent(content != null ? content : transform, false);
			instance.transform.SetAsLastSibling();
			shown.Add(instance);
			return instance;
		}

		public new void ReturnObject(GameObject instance)
		{
			shown.Remove(instance);
			base.ReturnObject(instance);
		}

		/// <summary>
		/// Takes every shown copy back into the pool.
		/// </summary>
		public void ClearContent()
		{
			foreach (GameObject instance in shown.ToArray())
			{
				ReturnObject(instance);
			}
		}
	}
}
