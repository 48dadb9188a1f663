/*
 * Shows a requested nickname for confirmation and reports the outcome through the callbacks in the
 * request data. The confirm controller receives the name and raises a confirmed or rejected event.
 * Confirmation calls the caller's confirm callback and closes the popup. A rejection error is
 * first passed to the error controller, and the caller's reject callback and the close run only
 * when that handling calls back.
 */
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ErrorModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.Nickname;
using BridaFen.Pulse.App.Controllers.Nickname;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.Nickname
{
    public class ConfirmNicknamePopupController : BaseModelPopupController<ConfirmNicknamePopupModel, ConfirmNicknamePopupRequestData>
    {
        [SerializeField] private ConfirmNicknameController confirmController;
        [Inject] private IErrorController _errorController;

        public override void Initialize() {
            base.Initialize();
            confirmController.RequestedName = _modelData.requestedNickname;
            confirmController.OnNicknameConfirmed += HandleNicknameConfirmed;
            confirmController.OnNicknameRejected += HandleNicknameRejected;
        }

        private void HandleNicknameConfirmed(string nickname)
        {
            // The caller's callback runs before Close, so the caller records the result before
            // this popup goes away.
            _modelData.onNickNameConfirmed(nickname);
            Close();
        }
        
        private void HandleNicknameRejected(IErrors error)
        {
            // The reject callback and Close run only inside the error controller's continuation,
            // so they wait until the error handling finishes.
            _errorController.ProcessError(error, () => {
                _modelData.onNickNameRejected();
                Close();
            });
        }

    }
}
