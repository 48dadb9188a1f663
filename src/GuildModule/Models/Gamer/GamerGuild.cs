/*
 * Tracks the player's own guild link and works out from Id and Rank whether they are in a guild,
 * waiting on a request, or neither.
 */
using BridaFen.GuildModule.Enums;
using Newtonsoft.Json;

namespace BridaFen.GuildModule.Models.Gamer
{
    public class GamerGuild : IGamerGuild
	{
        private IGuildMember guildMember;
        
        public GamerGuild() {
        }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("joinedAt")]
        public long JoinedAt { get; set; }

        [JsonProperty("rank")]
        public GuildRank Rank { get; set; }
         
        /// <summary>
        /// Assigning a member copies its Rank and JoinedAt; assigning null resets them to None and
        /// -1. Id is left unchanged either way.
        /// </summary>
        public IGuildMember GuildMember {
            get {
                return guildMember;
            }
            set {
                guildMember = value;
                if (guildMember != null) {
                    Rank = guildMember.Rank;
                    JoinedAt = guildMember.JoinedAt;
                } else {
                    Rank = GuildRank.None;
                    JoinedAt = -1;
                }
            }
        }

        /// <summary>
        /// Any nonzero Id counts here, negative ones too, while the next two checks need Id above
        /// zero. For example, Id 7 with Rank None is pending but not in a guild.
        /// </summary>
        public bool IsInGuildOrPendingRequest {
            get {
                return Id != 0 ;
            }
        }

        public bool IsPendingRequest {
            get {
                return Id > 0 && Rank == GuildRank.None;
            }
        }

        public bool IsInGuild {
            get {
                return Id > 0 && Rank != GuildRank.None;
            }
        }
    }
}
