using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Common.ObjectPool.Sync
{
	/// <summary>
	/// Keeps inactive copies of a prefab under its own transform and hands them out on request.
	/// InitPool makes the first initialSize copies; when the pool runs dry, a new copy is made
	/// only while AutoIncreasePool is set, otherwise GetObject gives null.
	/// </summary>
	public class GameObjectSyncPool : MonoBehaviour
	{
		[SerializeField]
		protected GameObject prefab;

		[SerializeField]
		protected int initialSize;

		public bool AutoIncreasePool { get; set; }

		private readonly Stack<GameObject> available = new Stack<GameObject>();

		public void InitPool()
		{
			while (available.Count < initialSize)
			{
				ReturnObject(Instantiate(prefab, transform));
			}
		}

		public GameObject GetObject()
		{
			GameObject instance;
			if (available.Count > 0)
			{
				instance = available.Pop();
			}
			else if (AutoIncreasePool)
			{
				instance = Instantiate(prefab, transform);
			}
			else
			{
				return null;
			}
			instance.SetActive(true);
			return instance;
		}

		public void ReturnObject(GameObject instance)
		{
			instance.SetActive(false);
			instance.transform.SetParent(transform, false);
			available.Push(instance);
		}
	}
}
