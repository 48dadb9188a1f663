using System;
using System.Collections;
using BridaFen.Common.Singleton;
using UnityEngine;

namespace BridaFen.Pulse.Domain.BattleModule.DataObject
{
	/// <summary>
	/// Runs actions on the frame loop for code that has no MonoBehaviour of its own. Its object is
	/// made on first use and kept across scenes.
	/// </summary>
	public class UnityLifeCycleActionDispatcherService : MonoBehaviour
	{
		private static UnityLifeCycleActionDispatcherService instance;

		public static UnityLifeCycleActionDispatcherService Instance
		{
			get
			{
				if (instance == null)
				{
					instance = SingletonManager.CreateGameObject("-" + typeof(UnityLifeCycleActionDispatcherService).Name).AddComponent<UnityLifeCycleActionDispatcherService>();
				}
				return instance;
			}
		}

		/// <summary>
		/// Runs action once delay seconds have passed.
		/// </summary>
		public void DoActionAfterDelay(float delay, Action action)
		{
			StartCoroutine(RunAfterDelay(delay, action));
		}

		private IEnumerator RunAfterDelay(float delay, Action action)
		{
			yield return new WaitForSeconds(delay);
			action();
		}
	}
}
