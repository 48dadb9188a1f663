/*
 * Stores the three callbacks passed to Setup and exposes parameterless methods that forward to
 * them, plus a switch for whether the select button is interactable. Each forwarding method does
 * nothing while its callback is null, so calling it before Setup has no effect.
 */
using BridaFen.Pulse.App.Controllers.Common;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.PlayerSelect
{
    public class PlayerSelectPopupView : MonoBehaviour
    {
        [SerializeField]
        private MultiTransitionButton selectButton;

        private Action selectButtonListener;
        private Action cancelButtonListener;
        private Action closeButtonListener;

        /// <summary>
        /// Calling Setup again replaces all three callbacks, and passing null for one turns that
        /// action into a no-op.
        /// </summary>
        public void Setup(Action selectButtonListener, Action cancelButtonListener, Action closeButtonListener)
        {
            this.selectButtonListener = selectButtonListener;
            this.cancelButtonListener = cancelButtonListener;
            this.closeButtonListener = closeButtonListener;
        }

        public void SetSelectionEnabled(bool enabled)
        {
            selectButton.interactable = enabled;
        }

        public void SelectButtonListener()
        {
            if (selectButtonListener != null)
            {
                selectButtonListener();
            }
        }

        public void CancelButtonListener()
        {
            if (cancelButtonListener != null)
            {
                cancelButtonListener();
            }
        }

        public void CloseButtonListener()
        {
            if (closeButtonListener != null)
            {
                closeButtonListener();
            }
        }
    }
}
