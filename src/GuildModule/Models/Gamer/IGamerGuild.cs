/*
 * The player's own link to a guild: guild id, join time, rank and member record, plus read-only
 * checks for membership and for a pending request.
 */
using BridaFen.GuildModule.Enums;

namespace BridaFen.GuildModule.Models.Gamer {
    public interface IGamerGuild {
        long Id { get; set; }
        long JoinedAt { get; set; }
        GuildRank Rank { get; set; }
        IGuildMember GuildMember { get; set; }

        bool IsInGuildOrPendingRequest { get; }
        bool IsPendingRequest { get; }
        bool IsInGuild { get; }
    }
}
