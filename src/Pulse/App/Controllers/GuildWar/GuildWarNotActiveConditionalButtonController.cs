/*
 * Button condition tied to the active arena event of type "GW". The check returns true when no
 * such event exists or when its state is neither LIVE nor FINISHED. The not-met handler reports
 * error code 1050001 through the error controller with no follow-up action.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GuildWar
{
    public class GuildWarNotActiveConditionalButtonController : ConditionalButtonController
    {
        [Inject] private IErrorService _errorService;
        [Inject] private IErrorController _errorController;
        [Inject] private IEventService _eventService;

        public override bool OnClickedEventCondition()
        {
            var evt = _eventService.GetActiveArenaEventByType("GW");
            if (evt == null)
            {
                return true;
            }
            var eventState = evt.EventState;
            // E.g. PRE_STARTED gives true, while LIVE or FINISHED gives false.
            bool guildWarNotAvailable = (eventState != EventConstants.EventState.LIVE && eventState != EventConstants.EventState.FINISHED);
            return guildWarNotAvailable;
        }

        public override void OnClickedEventConditionNotMet()
        {
            IErrors error = _errorService.GetErrorByCode(1050001, string.Empty);
            _errorController.ProcessError(error, null, ErrorConstants.ErrorAction.NONE);
        }
    }
}
