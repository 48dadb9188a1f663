/*
 * Runs work on a two-thread ThreadPoolManager and uses a timer to call its Synchronize on every
 * tick. Run hands each action a done callback. RunAndBackToMainThread calls that callback for the
 * caller and passes a follow-up to RunOnMainThread. Reset swaps in a fresh pool and restarts the
 * timer, and the constructor goes through it too.
 */
using BridaFen.EvreRix;
using BridaFen.TimeModule;
using System;


namespace BridaFen.Pulse.Infrastructure.Services.GeneralThreadPoolModule
{
    /// <summary>
    /// IP-1 General thread pool service
    /// </summary>
    public class GeneralThreadPoolService : IGeneralThreadPoolService
    {
        //Constants
        private const int NUMBER_OF_THREADS = 2;

        // Dependencies
        protected ITimerFactory _timerFactory;
        protected ITimer _currentTimer;

        private ThreadPoolManager _threadPoolManager;

        #region implemented abstract members of Service

        public GeneralThreadPoolService (ITimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
            _currentTimer = _timerFactory.Create();
            // Each tick calls Tick, which synchronizes whichever pool is current at that moment.
            _currentTimer.Ticked += new Action <float> (Tick);
            _currentTimer.duration = float.MaxValue;

            // The pool is still null here, so Reset only creates it and starts the timer.
            Reset();
        }

        #endregion

        #region IGeneralThreadPoolService implementation

        public void Run(Action<Action> action)
        {
            _threadPoolManager.Run (doneCb => {
                try
                {
                    // The action must call doneCb itself on success; on an exception it is called
                    // here before the exception is rethrown.
                    action(doneCb);
                }
                catch (Exception e)
                {
                    doneCb();
                    throw e;
                }
            });
        }

        public void RunAndBackToMainThread(Action action, Action mainThreadAction)
        {
            _threadPoolManager.Run (doneCb => {
               try
               {
                   action();
                   // Queued only if action returns without throwing; doneCb runs either way.
                   _threadPoolManager.RunOnMainThread(mainThreadAction);
               }
               finally
               {
                   doneCb();
               }
            });
        }

        public void Reset()
        {
            if (_threadPoolManager != null) {
                _threadPoolManager.Dispose ();
            }

            _threadPoolManager = new ThreadPoolManager (NUMBER_OF_THREADS);
            SetupTimerHandler ();
        }

        #endregion

        #region Private methods

        private void SetupTimerHandler()
        {
            _currentTimer.Reset(false);
            _currentTimer.enabled = true;
        }

        public void Tick(float deltaTime)
        {
            if (_threadPoolManager != null)
            {
                _threadPoolManager.Synchronize();
            }
        }

        #endregion
    }
}
