/*
 * Opens StageInformationPopup for the assigned stage info unless BlockClick is set.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class StageInfoPopupButton : BasePopupButton
    {
        public IStageInfo stageInfo;

        public bool BlockClick { get; set; }

        protected override string popupName
        {
            get
            {
                return "StageInformationPopup";
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                return _popupRequestService.GetStageInfoPopup(popupName, stageInfo, HandlePopupClosed);
            }
        }

        protected override void OnClick()
        {
            // With BlockClick set, the click is dropped entirely, including the sound effect, even
            // though CanClick may have let it through.
            if (!BlockClick)
            {
                base.OnClick();
            }
        }
    }
}
