/*
 * Profile and activity of one guild member: ids, name, rank, tier, strength, energy, points,
 * display flags and login times. Promote, demote and kick checks each take another member as their
 * argument.
 */
using BridaFen.GuildModule.Enums;
using System;

namespace BridaFen.GuildModule.Models {
    public interface IGuildMember {
        long CardId { get; set; }

        int PvpTier { get; set; }
        float MaxStrength { get; set; }

        int MaxEnergy { get; }
        int Energy { get; }
        int Points { get; }
        bool ShowCard { get; }
        bool ShowTierIcon { get; }
        long GamerId { get; set; }
        string Name { get; set; }
        GuildRank Rank { get; set; }
        long JoinedAt { get; set; }
        long LastLoginAt { get; set; }
        /// <summary>
        /// LastLogin is a read-only TimeSpan that sits next to the settable LastLoginAt value.
        /// </summary>
        TimeSpan LastLogin { get; }
        bool IsActiveMember { get; }

        GuildRank GetPromoteRank(IGuildMember guildMember);

        GuildRank GetDemoteRank(IGuildMember guildMember);

        bool CanKick(IGuildMember guildMember);
    }
}
