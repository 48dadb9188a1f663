/*
 * Writes the message popup's text in upper case into its Text component when the model updates.
 * The text is left unchanged when there is no data or the message is null or empty.
 */
using BridaFen.MVP.Common;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.MessagePopup
{
    public class MessagePopupMessageView : SingleEventView<Text, MessagePopupModel>
    {
        protected override void OnAllChecked(MessagePopupModel model)
        {
            if (model.Data == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(model.Data.Message))
            {
                return;
            }

            _uiComponent.text = model.Data.Message.ToUpper();
        }
    }
}
