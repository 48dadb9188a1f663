/*
 * Handles a click on the friend invite button. It first records a FRIENDS page visit through the
 * gamer service with no callbacks, then asks LCDController to show the SDK invitation UI,
 * supplying only an error callback.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using LCD;
using Zenject;

namespace BridaFen.Pulse.Domain.App.LCDControllers
{
    public class FriendInviteButton : InputBlockingButton
    {
        [Inject] private LCDController _lcdController = null;
        [Inject] private IGamerService _gamerService = null;
        [Inject] private IErrorService _errorService = null;
        [Inject] private IErrorController _errorController = null;

        public FriendInviteButton() {}

        protected override void OnClick()
        {
            _gamerService.VisitWebPage<BaseResponse>(GamerConstants.PageVisitType.FRIENDS, null, null);
            _lcdController.OpenInvitationUI(null, OnInvitationError);
        }

        /// <summary>
        /// LCDController forwards only HTTP errors here. The error service maps each one to a
        /// displayable error, which the error controller then shows.
        /// </summary>
        private void OnInvitationError(LCDError error)
        {
            _errorController.ProcessError(_errorService.GetInviteError(error));
        }
    }
}
