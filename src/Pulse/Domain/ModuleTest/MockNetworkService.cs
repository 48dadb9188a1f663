/*
 * Stands in for INetworkService with no behaviour. Every setter and Clear ignore their arguments,
 * and both request builders return null, so a caller that uses the returned RestRequest without a
 * null check throws.
 */
using System;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.Network.Services;

namespace BridaFen.Pulse.Domain.ModuleTest
{
    /// <summary>
    /// Mock Network Service for unit testing purposes, this currently does nothing.
    /// Nothing functions.
    /// </summary>
    public class MockNetworkService : INetworkService
    {
        public MockNetworkService()
        {
            
        }

        public void SetHost(string host)
        {
        }

        public void SetMediaType(string host, string typePath, MediaType mediaType)
        {
        }

        public RestRequest GetRestRequest(string host, string endpoint)
        {
            // Returns null for every host and endpoint; no request object is ever built, so no
            // request is ever sent.
            return null;
        }

        public RestRequest PostRestRequest(string host, string endpoint, object data)
        {
            return null;
        }

        public void SetDefaultRetries(string host, int retries)
        {
        }

        public void Clear(string host)
        {
        }

        public void SetErrorHandler(string host, EvreRixErrorHandler errorHandler)
        {
        }

        public void SetErrorHandlerOfType<T>(string host, Action<TypedRestResponse<T>> action)
        {
        }
    }
}
