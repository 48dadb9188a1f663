/*
 * Base classes for PvP event handlers. The non-generic class gives every event an empty virtual
 * body, so subclasses override only the events they handle. The generic class binds a handler to a
 * MonoBehaviour controller of type T and runs coroutines on it, so their lifetime follows that
 * component.
 */
using BridaFen.Pulse.Domain.PvpModule.Repositories;
using BridaFen.Pulse.Domain.PvpModule;
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
 using BridaFen.Chat.Domain.Models;

namespace BridaFen.Pulse.App.Pvp
{
    public abstract class AbstractPvpEventHandler : IPvpEventHandler
    {
        public virtual void OnMatchingSuccess(IPvpBattleSession pvpBattleSession)
        {
        }

        public virtual void OnMatchingCancel()
        {
        }

        public virtual void OnStartSkirmishSuccess(IPvpBattleSession pvpBattleSession)
        {
        }

        public virtual void OnMulliganSuccess(IPvpBattleSession pvpBattleSession)
        {
        }

        public virtual void OnRoundReadySuccess(IPvpBattleSession pvpBattleSession)
        {
        }

        public virtual void OnSelectCardSuccess(IPvpBattleSessionLong pvpBattleSession)
        {
        }

        public virtual void OnEndGame(IPvpBattleSessionLong pvpBattleSessionLong)
        {
        }

        public virtual void OnAbandon(IPvpBattleSession pvpBattleSession)
        {
        }

        public virtual void OnTimeout()
        {
        }

        public virtual void OnError(IErrors error)
        {
        }

        public virtual void SendChatMessage(string message, bool filterProfanity, ChatMessageExtraData data)
        {
        }

        public abstract void SetPvpEventHandlerController(object eventHandlerController);
    }

    /// <summary>
    /// Controller is null until SetPvpEventHandlerController receives an object of type T;
    /// StartCoroutine and PlaySequences use it without a check.
    /// </summary>
    public abstract class AbstractPvpEventHandler<T> : AbstractPvpEventHandler where T : MonoBehaviour
    {
        private T controller;

        public T Controller
        {
            get { return controller; }
        }

        protected Coroutine StartCoroutine(IEnumerator coroutine)
        {
            return controller.StartCoroutine(coroutine);
        }

        /// <summary>
        /// Runs the sequences one after another, each starting only after the previous coroutine
        /// finishes. The factories are called lazily, so a sequence's coroutine is created only at
        /// its turn.
        /// </summary>
        protected IEnumerator PlaySequences(List<Func<IEnumerator>> list)
        {
            foreach (Func<IEnumerator> sequence in list)
            {
                yield return StartCoroutine(sequence());
            }
        }

        /// <summary>
        /// Sealed so subclasses cannot change binding; null or an object that is not a T leaves the
        /// current controller unchanged.
        /// </summary>
        public sealed override void SetPvpEventHandlerController(object eventHandlerController)
        {
            if (eventHandlerController == null)
            {
                return;
            }

            if (eventHandlerController is T)
            {
                var eventHandler = eventHandlerController as T;
                controller = eventHandler;
            }
        }
    }
}
