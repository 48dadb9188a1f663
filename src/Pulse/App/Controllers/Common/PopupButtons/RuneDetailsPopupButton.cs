/*
 * Opens rune details in CollectionPopup for the assigned rune profile, and forwards an unequip
 * made in the popup to onRuneUnequipped.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.RuneModule;
using System;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class RuneDetailsPopupButton : BaseCollectionPopup
    {
        public IRuneProfile runeProfile;
        public Action<IRuneProfile> onRuneUnequipped = delegate { };

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                return _popupRequestService.GetRuneDetailsPopup(popupName, runeProfile, HandleRuneUnequipped, HandlePopupClosed);
            }
        }

        private void HandleRuneUnequipped(IRuneProfile unequippedRune)
        {
            // Guarded because the public field can be set to null; it starts as an empty delegate.
            if (onRuneUnequipped != null)
                onRuneUnequipped(unequippedRune);
        }
    }
}
