/*
 * Localized message text that falls back to defaultColor when the message carries no color data of
 * its own.
 */
using BridaFen.Chat.App;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatMessageColorView : ChatMessageLocalizeMessageView
    {
        [SerializeField]
        private Color defaultColor;

        protected override void OnModelChecked(ChatMessageModel model)
        {
            base.OnModelChecked(model);

            if (!model.HasExtraDataColor)
            {
                _uiComponent.color = defaultColor;
            }
        }
    }
}
