using System;
using System.Collections.Generic;
using System.Threading;
using BridaFen.TimeModule;

namespace BridaFen.Pulse.Domain.ThreadExecutionModule.Repositories
{
    /// <summary>
    /// Runs queued actions on whichever thread fires the timer ticks, taking at most one action per
    /// tick.
    /// </summary>
    public class ThreadExecutionRepository : IThreadExecutionRepository
	{
		protected ITimerFactory _timerFactory;
        protected ITimer _currentTimer;
        private Action currentAction;
        
		//The list of functions we want to execute, this is our shared memory
	    protected readonly Queue<Action> mainThreadPendingFunctions = new Queue<Action>();
		
		public ThreadExecutionRepository(ITimerFactory timerFactory)
		{
			_timerFactory = timerFactory;
            SetupTimerHandler();
		}

        /// <summary>
        /// Setup the tick on demand handler (timer with local ticked).
        /// </summary>
        private void SetupTimerHandler()
        {
            _currentTimer = _timerFactory.Create();
            _currentTimer.Reset();
            // A duration of float.MaxValue keeps the timer effectively running forever, so ticks
            // keep draining the queue.
            _currentTimer.duration = float.MaxValue;
            _currentTimer.enabled = true;
            _currentTimer.Ticked += Tick;
        }

        /// <summary>
        /// This is the Tick method that executes a pending function in the main thread. Is used as listener of a specific on tick timer listener
        /// </summary>
        /// <param name="deltaTime">No use at the moment</param>
        public void Tick(float deltaTime)
        {
            // Only the dequeue is locked; the action runs outside the lock so it can itself
            // enqueue work without blocking on the lock.
            lock (mainThreadPendingFunctions)
            {
                if (mainThreadPendingFunctions.Count > 0)
                {
                    currentAction = mainThreadPendingFunctions.Dequeue();
                }
            }

            if (currentAction != null)
            {
                Action action = currentAction;
                currentAction = null;
                action();
            }
        }

        /// <summary>
        /// Enqueue a pending function to be executed on main thread.
        /// Corouting, Controllers, etc cannot always run on main thread due to Unity restrictions. We have to request the execution to the main thread generator.
        /// </summary>
        /// <param name="function">function to execute on main thread</param>
        public void ExecuteOnMainThread(Action function)
		{
			lock (mainThreadPendingFunctions)
			{
				mainThreadPendingFunctions.Enqueue(function);
			}
		}
	}
}
