/*
 * Shows a chat message's text in a Text component and tints it from the message's hex color extra
 * data when it has any.
 */
using UnityEngine.UI;
using UnityEngine;
using BridaFen.Chat.Infrastructure;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
	public class ChatMessageMessageView : BaseChatMessageView<Text>
	{
        protected override void OnAllChecked (ChatMessageModel model)
        {
            
        }

        protected override void OnModelChecked (ChatMessageModel model)
        {
            // An empty message shows [NO MESSAGE] and returns before any color is applied.
            if(string.IsNullOrEmpty(model.Message))
            {
                _uiComponent.text = "[NO MESSAGE]";
                return;
            }

            // Without color data the text keeps its current color, which may have been set for an
            // earlier model.
            if(model.HasExtraDataColor)
            {
                _uiComponent.color = ColorHelper.ColorFromHexString(model.ColorExtraData);
            }
            
            _uiComponent.text = model.Message;
        }

        protected override void OnModelNotChecked (ChatMessageModel model)
        {
            _uiComponent.text = string.Empty;
        }
    }
}
