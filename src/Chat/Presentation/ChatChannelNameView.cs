/*
 * Displays a chat channel's name in a Text component.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
	public class ChatChannelNameView : BaseChatChannelView<Text>
	{
        protected override void OnAllChecked (ChatChannelModel model)
        {
            
        }

        protected override void OnModelChecked (ChatChannelModel model)
        {
            // A null or empty name shows the placeholder [CHANNEL] instead of a blank label.
            if(string.IsNullOrEmpty(model.ChannelName))
            {
                _uiComponent.text = "[CHANNEL]";
                return;
            }

            _uiComponent.text = model.ChannelName;
        }

        /// <summary>
        /// A rejected model clears the label instead of leaving the previous channel's name on
        /// screen.
        /// </summary>
        protected override void OnModelNotChecked (ChatChannelModel model)
        {
            _uiComponent.text = string.Empty;
        }
    }
}
