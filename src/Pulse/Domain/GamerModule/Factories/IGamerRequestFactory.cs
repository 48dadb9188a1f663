/*
 * Declares a factory that builds a visit request of a caller-chosen BaseRequest subtype from a
 * PageVisitType and an optional count, which defaults to null.
 */
using BridaFen.Pulse.Domain.Networking.Requests;
using static BridaFen.Pulse.Domain.GamerModule.Constants.GamerConstants;

namespace BridaFen.Pulse.Domain.GamerModule.Factories {
    public interface IGamerRequestFactory {
        T CreateGamerVisitRequest<T>(PageVisitType pageType, long? count = null) where T: BaseRequest;
    }
}
