/*
 * Carries a single read-only GuildWarState value.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.Domain.GuildWarModule.Aggregates {
    public interface IGuildWarDetailState {
        GuildWarConstants.GuildWarState GuildWarStateCode { get; }
    }
}
