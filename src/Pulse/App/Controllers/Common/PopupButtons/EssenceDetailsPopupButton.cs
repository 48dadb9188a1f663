/*
 * Opens the essence details in CollectionPopup for the assigned essence, reporting its closing
 * through HandlePopupClosed so OnPopupClosed fires.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.Models;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class EssenceDetailsPopupButton : BaseCollectionPopup
    {
        public ISouls essence;

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                return _popupRequestService.GetEssenceDetailsPopup(popupName, essence, HandlePopupClosed);
            }
        }
    }
}
