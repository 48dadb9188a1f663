/*
 * Card selection response with no members of its own; it reads JSON exactly as
 * GamerBattleSessionLong does.
 */
using BridaFen.Infrastructure;
using BridaFen.Pulse.Domain.BattleModule;
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.GamerModule;


namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class SelectCardResponse : GamerBattleSessionLong
    {
        public SelectCardResponse() { }
    }
}
