/*
 * Builds a typed PvP start request from battle type, season, deck and an optional match option.
 */
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.Domain.PvpModule.Factories
{
    public interface IPvpRequestFactory
    {
        T CreateStartRequest<T>(int battleType, int seasonId, int deckId, string matchOption = null) where T : BaseRequest;
    }
}
