/*
 * Keeps one REST client per host, all sharing one thread pool manager, and exposes per-host
 * settings and request builders. The constructor wires a timer's Ticked event to Tick, which calls
 * the pool's Synchronize, then builds the pool and an empty client map. Call SetHost for a host
 * first, because the other per-host methods index the map directly and throw KeyNotFoundException
 * for an unknown host.
 */
using BridaFen.EvreRix;
using BridaFen.TimeModule;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Network.Services
{
    public class NetworkService : INetworkService
    {
        /// <summary>
        /// Thread count for the pool built in Reset.
        /// </summary>
        private int NUMBER_OF_THREADS = 1;

        private ThreadPoolManager _threadPoolManager;
        private Dictionary<string, RestClient> _restClients;

        protected ITimerFactory _timerFactory;
        protected ITimer _currentTimer;

        public NetworkService(ITimerFactory timerFactory)
        {
            _timerFactory = timerFactory;
            _currentTimer = _timerFactory.Create();
            _currentTimer.Ticked += Tick;
            _currentTimer.duration = Single.MaxValue;

            Reset();
        }

        private void Reset()
        {
            // Disposes any earlier pool before replacing it, and the client map is replaced along
            // with it.
            if (_threadPoolManager != null)
            {
                _threadPoolManager.Dispose();
            }
            _threadPoolManager = new ThreadPoolManager(NUMBER_OF_THREADS);
            _restClients = new Dictionary<string, RestClient>();
            SetupTimerHandler();
        }



        private void SetupTimerHandler()
        {
            _currentTimer.Reset(false);
            _currentTimer.enabled = true;
        }

        public void Tick(float deltaTime)
        {
            _threadPoolManager.Synchronize();
        }

        public void SetHost(string host)
        {
            // A host that is already known keeps its client and settings; only Host is called
            // again.
            if (!_restClients.ContainsKey(host))
            {
                _restClients.Add(host, new RestClient(_threadPoolManager));
            }

            _restClients[host].Host(host);
        }

        public void SetDefaultRetries(string host, int retries)
        {
            _restClients[host].SetDefaultRetries(retries);
        }

        /// <summary>
        /// Defines the serialize type for a specific path
        /// </summary>
        public void SetMediaType(string host, string typePath, MediaType mediaType)
        {

            _restClients[host].SetMediaType(typePath, mediaType);
        }

        public RestRequest GetRestRequest(string host, string endpoint)
        {
            return _restClients[host].At(endpoint).Get();
        }

        public RestRequest PostRestRequest(string host, string endpoint, object data)
        {
            return _restClients[host].At(endpoint).Post(data);
        }

        /// <summary>
        /// Drops only this host's client, then sets the host up again with a new one.
        /// </summary>
        public void Clear(string host)
        {
            // Remove does not throw for an unknown host. Retries, media types and error handlers
            // set on the dropped client are not carried over to the new one.
            _restClients.Remove(host);
            SetHost(host);
        }

        public void SetErrorHandler(string host, EvreRixErrorHandler errorHandler)
        {
            _restClients[host].SetErrorHandler(errorHandler);
        }

        public void SetErrorHandlerOfType<T>(string host, Action<TypedRestResponse<T>> action)
        {
            _restClients[host].AfterResourceOfType<T>(action);
        }
    }
}
