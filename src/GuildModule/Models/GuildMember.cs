/*
 * A guild member record read from JSON, plus helpers that decide what this member may do to
 * another member. Setting LastLoginAt also stores LastLogin, the time between that timestamp and
 * the UTC clock at the moment of setting, so LastLogin does not grow afterwards. Promote, demote
 * and kick decisions pass this member's rank, the target's rank and IgnoredRanks to GuildRank
 * extension methods. IgnoredRanks is Captain unless a subclass overrides it.
 */
using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Enums;
using BridaFen.Supernova.Client;
using Newtonsoft.Json;
using System;

namespace BridaFen.GuildModule.Models
{
    public class GuildMember : IGuildMember
    {
        private long lastLoginAt;
        /// <summary>
        /// The constructor replaces this empty array, so every instance built through it ignores
        /// Captain.
        /// </summary>
        private GuildRank[] ignoredRanks = new GuildRank[] { };

        public GuildMember()
        {
            ignoredRanks = new GuildRank[] { GuildRank.Captain };
        }

        [JsonProperty("cardId")]
        public long CardId { get; set; }
        [JsonProperty("pvpTier")]
        public int PvpTier { get; set; }
        [JsonProperty("maxStrength")]
        public float MaxStrength { get; set; }
        [JsonProperty("maxEnergy")]
        public int MaxEnergy { get; set; }
        [JsonProperty("energy")]
        public int Energy { get; set; }
        [JsonProperty("points")]
        public int Points { get; set; }
        public bool ShowCard { get { return CardId != GuildConstants.NO_CARD_ID; } }
        public bool ShowTierIcon { get { return PvpTier != GuildConstants.NO_TIER_ID; } }


        [JsonProperty("id")]
        public long GamerId { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("rank")]
        public GuildRank Rank { get; set; }
        [JsonProperty("joinedAt")]
        public long JoinedAt { get; set; }
        [JsonProperty("lastLoginAt")]
        public long LastLoginAt
        {
            get
            {
                return lastLoginAt;
            }
            set
            {
                lastLoginAt = value;
                // This also runs during JSON deserialization. Example: a timestamp one hour before
                // the set gives LastLogin of about one hour, and it still reads one hour when
                // checked later.
                LastLogin = DateTime.UtcNow - ServerTime.UnixTimeStampToDateTime(lastLoginAt);
            }
        }

        public TimeSpan LastLogin { get; private set; }

        public bool IsActiveMember
        {
            // Any rank other than None counts as active.
            get { return Rank != GuildRank.None; }
        }

        /// <summary>
        /// Overriding this changes the ignored ranks for promote, demote and kick together.
        /// </summary>
        protected virtual GuildRank[] IgnoredRanks
        {
            get
            {
                return ignoredRanks;
            }
        }

        /// <summary>
        /// guildMember must not be null, because its Rank is read directly.
        /// </summary>
        public GuildRank GetPromoteRank(IGuildMember guildMember)
        {
            return Rank.GetPromoteRank(guildMember.Rank, IgnoredRanks);
        }

        public GuildRank GetDemoteRank(IGuildMember guildMember)
        {
            return Rank.GetDemoteRank(guildMember.Rank, IgnoredRanks);
        }

        public bool CanKick(IGuildMember guildMember)
        {
            return Rank.CanKick(guildMember.Rank, IgnoredRanks);
        }

        public override string ToString()
        {
            return string.Format("[GuildMember: {0} {1} {2} {3} {4} ]",
                GamerId,
                Name,
                Rank,
                JoinedAt,
                LastLoginAt);
        }
    }

}
