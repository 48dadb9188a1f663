/*
 * Defines the handler side of stage-event dispatch. The non-generic base exposes Execute and a
 * controller setter, so one dictionary can hold handlers of mixed controller types. The generic
 * subclass stores a MonoBehaviour controller of type T and runs coroutines on it. StartCoroutine
 * and PlaySequences need SetStageEventHandlerController to have been called first with an object
 * of type T.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public abstract class AbstractStageEventHandler
    {
        public abstract IEnumerator Execute(IStageEvent stageEvent);

        public abstract void SetStageEventHandlerController(object eventHandlerController);
    }

    public abstract class AbstractStageEventHandler<T> : AbstractStageEventHandler where T : MonoBehaviour
    {
        private T controller;

        public T Controller
        {
            get
            {
                return controller;
            }
        }

        protected Coroutine StartCoroutine(IEnumerator coroutine)
        {
            return controller.StartCoroutine(coroutine);
        }

        /// <summary>
        /// Runs the factories in list order and starts the next only after the previous coroutine
        /// finishes. Each IEnumerator is created only when its turn comes.
        /// </summary>
        protected IEnumerator PlaySequences(List<System.Func<IEnumerator>> list)
        {
            foreach (System.Func<IEnumerator> sequence in list)
            {
                yield return StartCoroutine(sequence());
            }
        }

        /// <summary>
        /// Sealed, so every subclass gets the same type check. A null or non-T argument leaves the
        /// current controller unchanged rather than clearing it.
        /// </summary>
        public sealed override void SetStageEventHandlerController(object eventHandlerController)
        {
            if (eventHandlerController == null)
            {
                return;
            }

            if (eventHandlerController is T)
            {
                T component = eventHandlerController as T;
                controller = component;
            }
        }

    }
}
