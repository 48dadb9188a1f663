/*
 * Declares a factory that builds a refresh request of a caller-chosen BaseRequest subtype; group
 * defaults to "DEFAULT" when omitted.
 */
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.GamerModule.Factories {
    public interface IGamerSyncFactory {
        T CreateGamerRefreshRequest<T>(string group = "DEFAULT") where T : BaseRequest;
    }
}
