/*
 * Shows or hides a popup's icon image and picks its sprite from the message type in a
 * MessagePopupModel, using three sprites assigned in the Unity inspector. Null data leaves the
 * image untouched.
 */
using BridaFen.MVP.Common;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.MessagePopup
{
    public class MessagePopupTypeView : SingleEventView<Image, MessagePopupModel>
    {
        [SerializeField]
        private Sprite _informationIcon;

        [SerializeField]
        private Sprite _warningIcon;

        [SerializeField]
        private Sprite _errorIcon;

        protected override void OnAllChecked(MessagePopupModel model)
        {
            if (model.Data == null)
                return;

            // Only None, Information, Warning and Error have cases; for any other type the image
            // keeps its previous visibility and sprite, so a Confirmation after a Warning still
            // shows the warning icon.
            switch (model.Data.Type)
            {
                case MessageType.None:
                    _uiComponent.gameObject.SetActive(false);
                    break;
                case MessageType.Information:
                    _uiComponent.gameObject.SetActive(true);
                    _uiComponent.sprite = _informationIcon;
                    break;
                case MessageType.Warning:
                    _uiComponent.gameObject.SetActive(true);
                    _uiComponent.sprite = _warningIcon;
                    break;
                case MessageType.Error:
                    _uiComponent.gameObject.SetActive(true);
                    _uiComponent.sprite = _errorIcon;
                    break;
            }
        }
    }
}
