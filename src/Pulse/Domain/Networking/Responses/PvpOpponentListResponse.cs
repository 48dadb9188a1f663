/*
 * Response listing guild members from JSON key "members" and recent opponents from "recent";
 * either array stays null when its key is absent.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.PvpModule;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class PvpOpponentListResponse : BaseResponse
    {
        public PvpOpponentListResponse()
        {
        }

        [JsonProperty("members")]
        public GuildMember[] Members { get; set; }
        
        [JsonProperty("recent")]
        public PvpOpponent[] RecentOpponents { get; set; }
    }
}
