/*
 * Per-host REST setup in which every member except SetHost takes a host string. Callers register
 * media types per path, default retry counts and error handlers, both general and typed by
 * response. They build RestRequest objects through GetRestRequest and PostRestRequest, the latter
 * carrying a data object, and call Clear for a host.
 */
using System;
using BridaFen.EvreRix;

namespace BridaFen.Pulse.Domain.Network.Services
{
    public interface INetworkService
    {
        void SetHost(string host);
        void SetMediaType(string host, string typePath, MediaType mediaType);
        RestRequest GetRestRequest(string host, string endpoint);
        RestRequest PostRestRequest(string host, string endpoint, object data);
        void SetDefaultRetries(string host, int retries);
        void Clear(string host);
        void SetErrorHandler(string host, EvreRixErrorHandler errorHandler);
        /// <summary>
        /// Typed variant that registers an Action over TypedRestResponse&lt;T&gt; for the host.
        /// </summary>
        void SetErrorHandlerOfType<T>(string host, Action<TypedRestResponse<T>> action);
    }
}
