/*
 * Opens MainMenuPopup on the serialized menu type, or closes it if one is already open, so the
 * button works as a toggle.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Presentation.Popups.MainMenu;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public class MainMenuPopupButton : BasePopupButton
    {
        [SerializeField]
        private MainMenuRadioMenuType menuType;

        protected override string popupName
        {
            get
            {
                return "MainMenuPopup";
            }
        }

        protected override PopupRequestModel popupRequestModel
        {
            get
            {
                return _popupRequestService.GetMainMenuPopup(popupName, menuType, HandlePopupClosed);
            }
        }

        protected override void OnClick()
        {
            // Asks the popup service for any active main menu controller instead of tracking its
            // own response model, so it also closes a menu opened by another button.
            MainMenuPopupController mainMenuPopup = _popupService.GetActiveController<MainMenuPopupController>();
            if(mainMenuPopup != null)
            {
                mainMenuPopup.Close();
            }
            else
            {
                base.OnClick();
            }
        }
    }
}
