/*
 * Turns a guild war's winner into a presentation state. Refresh enters the winning GuildIndex with
 * true once the war is READY, and enters NONE with false when there is no war or it is in any
 * other state, so callers should rerun it whenever the war or its state changes.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarWinningStateController : BasePresentationStateController<GuildWarConstants.GuildIndex>
    {
        public GuildWarWinningStateController() {}

        public void Refresh(IGuildWar guildWar)
        {
            if(guildWar == null || guildWar.GuildWarState != GuildWarConstants.GuildWarState.READY)
            {
                EnterState(GuildWarConstants.GuildIndex.NONE, false);
                return;
            }
            GuildWarConstants.GuildIndex newState = guildWar.GetWinner;
			EnterState(newState, true);
        }
    }
}
