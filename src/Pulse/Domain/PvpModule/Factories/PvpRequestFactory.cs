/*
 * Wraps battle type, season, deck and optional match option in a PvpStartRequest, then returns it
 * through TryCast as the caller's request type.
 */
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.PvpModule.Factories
{
    public class PvpRequestFactory : IPvpRequestFactory
    {
        public T CreateStartRequest<T>( int battleType, int seasonId, int deckId, string matchOption = null ) where T : BaseRequest
        {
            PvpStartRequest req = new PvpStartRequest( battleType, seasonId, deckId, matchOption );
            return req.TryCast<T>();
        }
    }
}
