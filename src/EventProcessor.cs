using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions queued from any thread on the main thread, in queue order, on its next Update.
/// </summary>
public class EventProcessor : MonoBehaviour
{
	private readonly object queueLock = new object();
	private List<Action> queuedEvents = new List<Action>();
	private List<Action> runningEvents = new List<Action>();

	public void QueueEvent(Action action)
	{
		lock (queueLock)
		{
			queuedEvents.Add(action);
		}
	}

	public void ClearQueuedEvent()
	{
		lock (queueLock)
		{
			queuedEvents.Clear();
		}
	}

	private void Update()
	{
		lock (queueLock)
		{
			List<Action> swap = runningEvents;
			runningEvents = queuedEvents;
			queuedEvents = swap;
		}
		foreach (Action action in runningEvents)
		{
			if (action != null)
			{
				action();
			}
		}
		runningEvents.Clear();
	}
}
