/*
 * An endpoint exposes a URL and is set up from a RestRequest factory. The repository stores,
 * fetches and removes endpoints by their type.
 */
using System;
using BridaFen.EvreRix;

namespace BridaFen.Infrastructure.NetworkModule {
    public interface IEndpoint {
        string url { get; }
        void Setup(Func<RestRequest> requestFactory);
    }

    public interface IEndpointRepository {
        T Get<T>() where T : IEndpoint;
        void Add<T>(IEndpoint endpoint) where T : IEndpoint;
        bool Remove<T>() where T : IEndpoint;
    }
}
