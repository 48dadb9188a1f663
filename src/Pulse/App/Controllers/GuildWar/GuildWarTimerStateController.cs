/*
 * Presentation state controller over the guild war timer states, which GuildWarHeaderController
 * switches as the event's countdown changes.
 */
using BridaFen.PresentationStates.Controllers;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarTimerStateController : BasePresentationStateController<GuildWarConstants.GuildWarTimerStates>
    {
    }
}
