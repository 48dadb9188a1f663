/*
 * Plain data the chat popup views read: which sections to show, which tab is active and the guild
 * name.
 */
namespace BridaFen.Chat.Presentation.Popup
{
    public class ChatPopupData
    {
        public bool showGuildChatElements;
        public bool showChannelSelectionElements;
        public bool isGuildChatActive;
        public string guildName;
    }
}
