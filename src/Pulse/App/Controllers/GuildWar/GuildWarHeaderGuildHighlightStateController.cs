/*
 * Presentation state controller over the header's guild highlight states; it adds nothing to its
 * generic base.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarHeaderGuildHighlightStateController : BasePresentationStateController<GuildWarConstants.GuildWarHeaderGuildHighlightStates>
    {
    }
}
