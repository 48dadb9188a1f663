using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Domain.BattleModule.SP.Models
{
	/// <summary>
	/// Makes initialSize inactive copies of a prefab a few per frame from Start, then reports
	/// itself ready. Copies are made at once when the pool is asked for more than it holds.
	/// </summary>
	public class GameObjectAsyncPool : MonoBehaviour
	{
		[SerializeField]
		private GameObject prefab;

		[SerializeField]
		private int initialSize;

		[SerializeField]
		private int instancesPerFrame = 1;

		private readonly Stack<GameObject> available = new Stack<GameObject>();
		private Action onReady;
		private Action<GameObject> onGet;
		private bool ready;

		/// <summary>
		/// Runs callback once the pool is filled, at once if it is already.
		/// </summary>
		public void SubscribeOnReady(Action callback)
		{
			if (ready)
			{
				callback();
				return;
			}
			onReady += callback;
		}

		/// <summary>
		/// Runs on every object handed out, before GetObject returns it.
		/// </summary>
		public void SetOnGetAction(Action<GameObject> action)
		{
			onGet = action;
		}

		private IEnumerator Start()
		{
			while (available.Count < initialSize)
			{
				for (int i = 0; i < instancesPerFrame && available.Count < initialSize; i++)
				{
					ReturnObject(Instantiate(prefab, transform));
				}
				yield return null;
			}
			ready = true;
			Action callback = onReady;
			onReady = null;
			if (callback != null)
			{
				callback();
			}
		}

		public GameObject GetObject()
		{
			GameObject instance = available.Count > 0 ? available.Pop() : Instantiate(prefab, transform);
			if (onGet != null)
			{
				onGet(instance);
			}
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
