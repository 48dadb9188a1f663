/*
 * Sync response carrying the updated PvP season stats from "pvpStats" and the battle data from
 * "pvpBattle".
 */
using BridaFen.Pulse.Domain.GamerModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class PvpStatusResponse : SyncResponse
    {
        public PvpStatusResponse()
        {
        }

        [JsonProperty("pvpStats")]
        public GamerPvpSeason updatedPvpStats {get;set;}

        [JsonProperty("pvpBattle")]
        public PvpBattle pvpBattle {get;set;}
    }
}
