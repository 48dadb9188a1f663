/*
 * Owns a ThreadPoolManager created with 1 and passes work straight to it; Reset disposes it and
 * creates a new one. Unlike the general service, nothing here calls Synchronize.
 */
using System;

using BridaFen.EvreRix;

namespace BridaFen.Pulse.Infrastructure.Services.ServerThreadPoolModule
{
    /// <summary>
    /// Thread pool service for per server.
    /// </summary>
    public class ServerThreadPoolService : IServerThreadPoolService
    {
        private ThreadPoolManager threadPoolManager;

        public ServerThreadPoolService ()
        {
            threadPoolManager = new ThreadPoolManager (1);
        }

        public void Run(Action<Action> action)
        {
            threadPoolManager.Run (action);
        }

        public void Reset()
        {
            threadPoolManager.Dispose ();
            threadPoolManager = new ThreadPoolManager (1);
        }
    }
}
