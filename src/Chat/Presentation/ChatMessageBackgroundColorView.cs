/*
 * Colors a message's background Image by message type: gray for regular messages or a null model,
 * and white for any other message.
 */
using UnityEngine.UI;
using UnityEngine;
using BridaFen.Chat.App;

namespace BridaFen.Chat.Presentation
{
    public class ChatMessageBackgroundColorView : BaseChatMessageView<Image>
    {
        protected override void OnAllChecked (ChatMessageModel model)
        {
            if(null == model)
            {
                _uiComponent.color = Color.gray;
                return;
            }

            _uiComponent.color = model.isRegularMessage() ? Color.gray : Color.white;
        }
    }
}
