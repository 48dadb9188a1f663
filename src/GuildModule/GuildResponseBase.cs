/*
 * Maps guild response JSON onto one shared shape that GuildService's calls deserialize into;
 * fields absent from a reply stay null.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;

namespace BridaFen.GuildModule
{
    public class GuildResponseBase : JsonPatchUpdatable
    {
        public GuildResponseBase()
        {
        }

        [JsonProperty("guild")]
        public Guild Guild { get; set; }

        [JsonProperty("guilds")]
        public Guild[] Guilds { get; set; }

        [JsonProperty("self")]
        public GuildMember Member { get; set; }

        [JsonProperty("changed")]
        public GuildMember Changed { get; set; }

        [JsonProperty("members")]
        public GuildMember[] Members { get; set; }

        /// <summary>
        /// Scans Members in order and returns the first one ranked Leader. It returns null when the
        /// array is null or holds no leader.
        /// </summary>
        public GuildMember GetLeader(){
            if (Members == null) {
                return null;
            }

            for (int i = 0; i < Members.Length; i++) {
                if (Members [i].Rank == BridaFen.GuildModule.Enums.GuildRank.Leader) {
                    return Members [i];
                }
            }

            return null;
        }
    }

}
