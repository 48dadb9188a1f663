/*
 * Keeps one endpoint per key type and connects each endpoint to the shared network object when it
 * is added, so its requests target its own url. Callers later fetch the endpoint back by that same
 * type.
 */
using System;
using System.Collections.Generic;
using BridaFen.EvreRix;

namespace BridaFen.Infrastructure.NetworkModule
{
    public class EndpointRepository : IEndpointRepository, IDisposable
    {
        private readonly EvreRix.EvreRix _network;
        private readonly IDictionary<System.Type, IEndpoint> _endpoints;

        public EndpointRepository(EvreRix.EvreRix network)
        {
            _network = network;
            _endpoints = new Dictionary<System.Type, IEndpoint>();
        }

        public void Dispose()
        {
            _endpoints.Clear();
        }

        public void Add<T>(IEndpoint endpoint) where T : IEndpoint
        {
            if (endpoint == null)
                throw new ArgumentNullException("endpoint");

            // The lambda reads endpoint.url on every call rather than once here, and it builds a
            // new request from the network server each time.
            endpoint.Setup(() => _network.Server().At(endpoint.url));
            // Dictionary.Add throws if T is already registered, and by then Setup has already run
            // on the new endpoint.
            _endpoints.Add(typeof (T), endpoint);
        }

        public bool Remove<T>() where T : IEndpoint
        {
            return _endpoints.Remove(typeof (T));
        }

        public T Get<T>() where T : IEndpoint
        {
            IEndpoint endpoint;
            // A type that was never added yields default(T), which is null for an interface or
            // class T.
            if (!_endpoints.TryGetValue(typeof (T), out endpoint))
                return default(T);

            return (T) endpoint;
        }
    }
}
