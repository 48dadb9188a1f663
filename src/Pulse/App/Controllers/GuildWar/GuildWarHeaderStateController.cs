/*
 * Presentation state controller over the guild war header states, with no behavior beyond its
 * generic base.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarHeaderStateController : BasePresentationStateController<GuildWarConstants.GuildWarHeaderStates>
    {
    }
}
