/*
 * Lets the player pick a nickname and asks for confirmation in a second popup. When the nickname
 * controller requests a name, a confirm popup is pushed with three callbacks. Confirming sets a
 * flag, rejecting marks the entry invalid, and when the confirm popup closes this popup closes
 * only if the flag is set. The back button cannot dismiss it.
 */
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Nickname;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Presentation.Popups.Nickname;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Nickname
{
    public class AssignNicknamePopupController : BaseModelPopupController<AssignNicknamePopupModel, AssignNicknamePopupRequestData>
    {
        [SerializeField] private AssignNicknameController assignNicknameController;
        [Inject] private IPopupRequestService _popupRequestService;
        [Inject] private IPopupService _popupService;
        /// <summary>
        /// This is set by the confirm callback and read when the confirm popup closes. It stays
        /// true once set, because nothing here resets it.
        /// </summary>
        private bool confirmedNickname;

        public override void Initialize()
        {
            base.Initialize();
            assignNicknameController.OnNicknameRequested += HandleNicknameRequested;
        }

        private void HandleNicknameRequested(string requestedNickname)
        {
            // The three callbacks connect the confirm popup's result back to this controller.
            var model = _popupRequestService.GetConfirmNicknamePopup("Nickname/ConfirmNicknamePopup", requestedNickname, HandleNicknameConfirmed, HandleNicknameRejected, HandleConfirmClosed);
            _popupService.Push(model, LoadingType.TimeBasedSpinnerOverlay, false, false);
        }

        private void HandleNicknameConfirmed(string nickname) {
            confirmedNickname = true;
        }
        
        private void HandleNicknameRejected()
        {
            // On rejection this popup stays open and the controller is flagged, so the player can
            // enter another name.
            assignNicknameController.InvalidNickname = true;
        }

        private void HandleConfirmClosed()
        {
            // If the confirm popup closes without a confirmation, this popup stays open.
            if (confirmedNickname)
            {
                Close();
            }
        }

        public override void HandleBackButton(out bool handled) 
        {
            // The back press is swallowed, so the player cannot leave without confirming a name.
            handled = true;
        }
    }
}
