/*
 * Round response with no members of its own; all fields and dependency propagation come from
 * GamerBattleSessionLong.
 */
using BridaFen.Infrastructure;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class BattleRoundResponse : GamerBattleSessionLong
    {
        public BattleRoundResponse() { }
    }
}
