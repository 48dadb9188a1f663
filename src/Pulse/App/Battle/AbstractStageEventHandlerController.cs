/*
 * Dispatches an array of stage events to handlers looked up by event type and runs them one after
 * another as coroutines on this MonoBehaviour. Initialize must run before ExecuteStageEvents,
 * because the lookup table is built there by the subclass factory.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public abstract class AbstractStageEventHandlerController : MonoBehaviour
    {
        //key = eventType, value = eventHandler
        private Dictionary<StageConstants.StageEventType, AbstractStageEventHandler> stageEventHandlerDictionary;

        public void Initialize(object controller)
        {
            stageEventHandlerDictionary = CreateStageEventHandlerDictionary(controller);
        }

        /// <summary>
        /// An event type with no registered handler is skipped silently. Each handled event
        /// completes before the next one starts.
        /// </summary>
        public IEnumerator ExecuteStageEvents(IStageEvent[] stageEvents)
        {
            for (int i = 0; i < stageEvents.Length; ++i)
            {
                AbstractStageEventHandler stageEvenHandler;
                if (stageEventHandlerDictionary.TryGetValue(stageEvents[i].StageEventType, out stageEvenHandler))
                {
                    yield return StartCoroutine(stageEvenHandler.Execute(stageEvents[i]));
                }
            }
        }

        /// <summary>
        /// Called once from Initialize, which passes its controller argument through unchanged.
        /// </summary>
        protected abstract Dictionary<StageConstants.StageEventType, AbstractStageEventHandler> CreateStageEventHandlerDictionary(object controller);
    }
}
