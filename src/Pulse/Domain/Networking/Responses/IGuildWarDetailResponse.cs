/*
 * Exposes, read-only, the guild war aggregate from a detail response.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IGuildWarDetailResponse
    {
        Domain.GuildWarModule.Aggregates.IGuildWar GuildWar { get; }
    }
}
