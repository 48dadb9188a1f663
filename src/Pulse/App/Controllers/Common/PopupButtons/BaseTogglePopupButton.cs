/*
 * Makes a popup button toggle: a click opens the popup when none is tracked and closes the tracked
 * one otherwise, and closing resets the linked toggle button.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common.PopupButtons
{
    public abstract class BaseTogglePopupButton : BasePopupButton
    {
        [SerializeField]
        private ToggleTransitionButton transitionButton;

        protected override void OnClick()
        {
            if (popupResponseModel == null || popupResponseModel.Controller == null)
            {
                base.OnClick();
            }
            else
            {
                popupResponseModel.Controller.Close();
            }
        }

        protected override void HandlePopupClosed()
        {
            // The base call clears popupResponseModel, so the next click opens the popup again.
            base.HandlePopupClosed();
            if (transitionButton != null && transitionButton.ToggledState == true)
            {
                transitionButton.ToggledState = false;
            }
        }
    }
}
