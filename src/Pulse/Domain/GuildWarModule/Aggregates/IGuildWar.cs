/*
 * Read model of one guild war: its id, state and winner, and the participating guilds, also
 * exposed as gamer and opponent sides. It also carries bonus EP claim details and flags for which
 * side claimed the bonus.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates {
    public interface IGuildWar {
        string Id { get; set; }

        long Winner { get; }

        GuildWarConstants.GuildWarState GuildWarState { get; }

        IGuildWarGuild[] GuildWarGuilds { get; }

        IGuildWarGuild GamerGuildWarGuild { get; }

        IGuildWarGuild OpponentGuildWarGuild { get; }

        GuildWarConstants.GuildIndex GetWinner { get; }

        long EPBonusClaimedBy { get; }

        int EPBonusLoserPoints { get; }

        bool IsBonusClaimedByGamerGuild { get; }

        bool IsBonusClaimedByOpponentGuild { get; }
    }
}
