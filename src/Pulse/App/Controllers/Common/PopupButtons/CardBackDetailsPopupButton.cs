/*
 * Opens the card back details in CollectionPopup for the assigned card back, and forwards an equip
 * made in the popup to onCardBackEquipped.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class CardBackDetailsPopupButton : BasePopupButton
    {
        protected override string popupName
        {
            get
            {
                return "CollectionPopup";
            }
        }

        public ICardBacks cardBack;
        public Action<ICardBacks> onCardBackEquipped = delegate { };

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                return _popupRequestService.GetCardBackDetailsPopup(popupName, cardBack, HandleCardBackEquipped, HandlePopupClosed);
            }
        }

        private void HandleCardBackEquipped(ICardBacks equippedCardBack)
        {
            // The field is public and can be set to null, so the call is guarded; by default it
            // holds an empty delegate.
            if (onCardBackEquipped != null)
                onCardBackEquipped(equippedCardBack);
        }
    }
}
