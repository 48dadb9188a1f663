/*
 * A presentation state controller keyed by the event state enum; all of its behavior comes from
 * the base class.
 */
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.PresentationStates.Controllers;

namespace BridaFen.Pulse.App.Controllers.Event
{
    public class GuildWarEventStateController : BasePresentationStateController<EventConstants.EventState>
    {
    }
}
