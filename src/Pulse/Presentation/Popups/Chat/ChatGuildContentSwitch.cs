/*
 * Toggles two sets of objects by the model's guild flag: showElements are active when guild chat
 * elements are to be shown, and hideElements are active when they are not.
 */
using BridaFen.Chat.Presentation.Popup;
using BridaFen.MVP.Common;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatGuildContentSwitch : SingleEventView<ChatPopupModel>
    {

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject[] showElements;

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject[] hideElements;

        protected override void OnAllChecked(ChatPopupModel model)
        {
            // Both arrays are set on every model change, so each object ends in the state that
            // matches the flag.
            var showGuild = model.Data.showGuildChatElements;
            foreach (var item in hideElements)
            {
                item.SetActive(!showGuild);
            }
            foreach (var item in showElements)
            {
                item.SetActive(showGuild);
            }
        }
    }
}
