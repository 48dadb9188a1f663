/*
 * Guild extended with war points, its members, and an event-point lookup by member id.
 */
using BridaFen.GuildModule.Models;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates {
    public interface IGuildWarGuild : IGuild {
        int Points { get; }

        IGuildMember[] Members { get; }

        int GetMemberEventPoints(long memberId);
    }
}
