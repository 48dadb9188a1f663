/*
 * Queues actions and runs them when OnApplicationPause reports that the application is resuming.
 */
using BridaFen.Common.Singleton;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.ApplicationModule
{
    /// <summary>
    /// Receive event of application. In this class handle before view awake
    /// </summary>
    public class ApplicationManager : Singleton<ApplicationManager>
    {
        Queue<Action> actionsOnAwake;

        public ApplicationManager()
        { }

        /// <summary>
        /// Must run before AddActionOnApplicationPause, which otherwise has no queue to add to.
        /// </summary>
        public void Initialize()
        {
            actionsOnAwake = new Queue<Action>();
        }

        public void AddActionOnApplicationPause(Action actionToAdd)
        {
            actionsOnAwake.Enqueue(actionToAdd);
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // A pause runs nothing; only a call with pauseStatus false drains the queue.
            if (pauseStatus) {
                return;
            }

            // Each action runs once and is removed; null entries are skipped.
            while (actionsOnAwake.Count > 0)
            {
                Action action = actionsOnAwake.Dequeue();
                if (action != null)
                {
                    action();
                }
            }
        }
    }
}
