using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using UnityEngine;

/// <summary>
/// Event handling behaviour - handles queued stage events sequentially
/// </summary>
public class StageEventHandler : MonoBehaviour
{
	/// <summary>
	/// Queued stage events to handle
	/// </summary>
	private LinkedList<IStageEvent> eventQueue = new LinkedList<IStageEvent> ();

	/// <summary>
	/// Delegate callback when event is being executed
	/// </summary>
	public event Action<StageConstants.StageEventType> EventExecuted;

	/// <summary>
	/// Determine whether this instance is currently executing events.
	/// </summary>
	/// <value><c>true</c> if this instance is executing; otherwise, <c>false</c>.</value>
	public bool IsExecuting {
		// "Executing" means only that events are still queued: the event now running stays at the
		// head of the queue until it finishes, so this is true for the whole time it runs.
		get { return eventQueue.Count > 0; }
	}

	/// <summary>
	/// Queues stage events for execution
	/// </summary>
	/// <param name="stageEvents">stage events</param>
	public void QueueEvents (IStageEvent[] stageEvents)
	{
		if (stageEvents != null) {
			for (int i = 0; i < stageEvents.Length; i++) {
				// Events are appended behind any already queued, so queueing while Execute is
				// running extends the current run.
				eventQueue.AddLast (stageEvents [i]);
			}
		}
	}

	/// <summary>
	/// Starts executing queued events in sequential manner
	/// </summary>
	public IEnumerator Execute()
	{
		while (eventQueue.Count > 0) {
			// The head is read but not removed, so IsExecuting stays true for as long as this
			// event runs.
			var stageEvent = eventQueue.First.Value;

			// Waiting on each event's coroutine keeps events strictly one after another.
			yield return StartCoroutine(ExecuteEvent(stageEvent));
			// Removing the head only after its coroutine ends keeps the queue order and the
			// executing state in step.
			this.eventQueue.RemoveFirst();
		}
	}

	/// <summary>
	/// Executes a single stage event
	/// </summary>
	/// <param name="stageEvent">stage event</param>
	private IEnumerator ExecuteEvent(IStageEvent stageEvent)
	{
		switch (stageEvent.StageEventType) {
			case StageConstants.StageEventType.NONE:
			case StageConstants.StageEventType.START_STAGE:
			case StageConstants.StageEventType.CLEAR_STAGE:
			case StageConstants.StageEventType.FAIL_STAGE:
			case StageConstants.StageEventType.BATTLE:
			case StageConstants.StageEventType.REWARD_CUTIN:
			case StageConstants.StageEventType.CHARACTER_CUTIN:
			case StageConstants.StageEventType.RANDOM_DROP_CUTIN:
			case StageConstants.StageEventType.STAR_DIALOG:
			case StageConstants.StageEventType.CONTINUE_POPUP:
			case StageConstants.StageEventType.CUTIN_EVENT:
				break;
			default:
				// An event type not listed above throws; the event stays at the head of the queue,
				// so IsExecuting remains true.
				throw new ArgumentOutOfRangeException();
		}

		// With no subscriber, EventExecuted is null and the callback is skipped.
		var handler = this.EventExecuted;
		if (handler != null) {
			handler(stageEvent.StageEventType);
		}

        yield break;
	}
}
