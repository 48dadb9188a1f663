/*
 * Runs actions on the thread that raises the timer's Ticked event. ExecuteOnMainThread queues
 * actions from any thread under a lock on the queue, and Tick dequeues and runs at most one per
 * tick. The constructor resets the timer, gives it a duration of float.MaxValue and enables it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BridaFen.TimeModule;

namespace BridaFen.ThreadExecutionModule
{
    public class ThreadExecutionService : IThreadExecutionService
    {
        protected ITimerFactory _timerFactory;
        protected ITimer _currentTimer;
        protected Queue<Action> mainThreadPendingFunctions = new Queue<Action>();

        public ThreadExecutionService(ITimerFactory timerFactory)
        {
            this._timerFactory = timerFactory;
            this.SetupTimerHandler();
        }

        private void SetupTimerHandler()
        {
            this._currentTimer = this._timerFactory.Create();
            this._currentTimer.Reset(false);
            this._currentTimer.duration = float.MaxValue;
            this._currentTimer.enabled = true;
            this._currentTimer.Ticked += Tick;
        }

		private Action currentAction = null;
        /// <summary>
        /// The action runs outside the lock, so other threads can keep queueing while it executes;
        /// a queued null is dequeued and skipped.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (mainThreadPendingFunctions.Count > 0)
            {
                lock (mainThreadPendingFunctions)
                {
                    currentAction = mainThreadPendingFunctions.Dequeue();
                }
                if (currentAction != null)
                {
                    currentAction();
                }
            }
            currentAction = null;
        }


        public void ExecuteOnMainThread(Action function)
        {
            lock (mainThreadPendingFunctions)
            {
                try
                {
                    mainThreadPendingFunctions.Enqueue(function);
                }
                catch (IndexOutOfRangeException)
                {
                    // If Enqueue throws IndexOutOfRangeException, the contents are copied into a
                    // new queue and the action is added there.
                    mainThreadPendingFunctions = new Queue<Action>(mainThreadPendingFunctions);
                    mainThreadPendingFunctions.Enqueue(function);
                }
            }
        }
    }
}
