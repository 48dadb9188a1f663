/*
 * Presentation state controller over the header's war result states, switched by
 * GuildWarHeaderController once an event ends.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarHeaderResultStateController : BasePresentationStateController<GuildWarConstants.GuildWarHeaderResultStates>
    {
    }
}
