/*
 * Builds a typed request that marks the given news items as read.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.NewsModule.Factories
{
    public interface INewsRequestFactory
    {
        T CreateMarkReadRequest<T>(IGamerNews[] news) where T : BaseRequest;
    }
}
