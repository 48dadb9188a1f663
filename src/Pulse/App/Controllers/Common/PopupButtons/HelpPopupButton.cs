/*
 * Opens StandardHelpPopup with the help contents found for the serialized helpId.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.HelpModule.Services;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class HelpPopupButton : BasePopupButton
    {
        [Inject]
        private IHelpService _helpService;

        [SerializeField]
        private long helpId;

        protected override string popupName
        {
            get
            {
                return "StandardHelpPopup";
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                // Contents are looked up on every click. The request passes no closed callback, so
                // OnPopupClosed is not raised from here.
                IHelpContents helpegories = _helpService.GetHelpDataById(helpId);
                return _popupRequestService.GetStandardHelpPopup(popupName, helpegories);
            }
        }
    }
}
