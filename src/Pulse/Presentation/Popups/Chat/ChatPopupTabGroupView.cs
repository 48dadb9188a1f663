using BridaFen.Chat.Presentation.Popup;
using BridaFen.MVP.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatPopupTabGroupView : SingleEventView<ChatPopupModel>
    {
        [SerializeField]
        private ChatPopupTab[] tabs;

        /// <summary>
        /// Every other tab is turned off before the chosen one is turned on, so shared elements end
        /// up active.
        /// </summary>
        protected override void OnAllChecked(ChatPopupModel model)
        {
            var tabToDisplay = DetermineTab(model);

            foreach (var tab in tabs)
            {
                if(tab.Tab != tabToDisplay)
                    tab.UpdateContents(false);
            }
            foreach (var tab in tabs)
            {
                if (tab.Tab == tabToDisplay)
                    tab.UpdateContents(true);
            }

        }

        /// <summary>
        /// Guild chat shows the guild tab when guild elements are shown and the unavailable guild
        /// tab otherwise; otherwise the public tab is shown.
        /// </summary>
        private ChatPopupTabType DetermineTab(ChatPopupModel model)
        {
            return model.Data.isGuildChatActive ? (model.Data.showGuildChatElements ? ChatPopupTabType.Guild : ChatPopupTabType.GuildUnavailable) :
                ChatPopupTabType.Public;
        }
    }
}
