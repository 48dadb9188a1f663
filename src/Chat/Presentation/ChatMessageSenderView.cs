/*
 * Shows a message's sender as an upper-case label ending in a colon, and shortens it with an
 * ellipsis when it is too long.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BridaFen.Chat.Infrastructure;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
    public class ChatMessageSenderView : BaseChatMessageView<Text>
    {
        private const int SENDER_LENGTH_LIMIT = 16;
        private const string ELLIPSIS = "...";
        private const string COLON = ":";

        protected override void OnAllChecked (ChatMessageModel model)
        {
        }

        protected override void OnModelChecked (ChatMessageModel model)
        {
            // With no sender the label is cleared and no colon is added.
            if(string.IsNullOrEmpty(model.Sender))
            {
                _uiComponent.text = string.Empty;
                return;
            }

            var senderText = model.Sender;
            senderText = LocalizationHelper.RetrieveKey(senderText);
            // The limit applies to the text returned by LocalizationHelper.RetrieveKey, not to the
            // raw sender. For example, a 20-character result becomes its first 16 characters plus
            // "...", 19 in all. A 19-character result is kept whole, because cutting it would not
            // make it any shorter.
            if(senderText.Length > SENDER_LENGTH_LIMIT + ELLIPSIS.Length)
            {
                senderText = senderText.Substring(0, SENDER_LENGTH_LIMIT) + ELLIPSIS;
            }
            // Upper-casing happens after truncation, so the cut point is counted on the localized
            // text as returned.
            _uiComponent.text = senderText.ToUpper() + COLON;
        }

        protected override void OnModelNotChecked (ChatMessageModel model)
        {
            _uiComponent.text = string.Empty;
        }
    }
}
