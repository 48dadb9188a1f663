/*
 * Switches the chat popup between general chat and guild chat, driven by the ChatPopupData held in
 * the model. Each refresh sets the visibility of the channel-selection and guild sections from the
 * two show flags. It also sets the per-tab object groups and the tab buttons from
 * isGuildChatActive.
 */
using UnityEngine;
using UnityEngine.UI;
using BridaFen.MVP;

namespace BridaFen.Chat.Presentation.Popup
{
    public class ChatBasicPopupView : ChatPopupView
    {
        [SerializeField]
        private Button generalChatTabButton;

        [SerializeField]
        private Button guildChatTabButton;

        [SerializeField]
        private Button selectChannelButton;

        [SerializeField]
        private GameObject selectChannelElements;

        [SerializeField]
        private GameObject guildChatElements;

        [SerializeField]
        private GameObject[] generalChatRelatedGO;

        [SerializeField]
        private GameObject[] guildChatRelatedGO;

        [SerializeField]
        private Text guildname;
    
        protected override void OnAllChecked (ChatPopupModel model)
        {
            selectChannelElements.SetActive(model.Data.showChannelSelectionElements);
            guildChatElements.SetActive(model.Data.showGuildChatElements);

            // The active tab's button is disabled and the other is enabled, so only a switch to
            // the inactive tab can be clicked.
            generalChatTabButton.interactable = model.Data.isGuildChatActive;
            guildChatTabButton.interactable = !model.Data.isGuildChatActive;

            foreach(var relatedElement in generalChatRelatedGO)
            {
                relatedElement.SetActive(!model.Data.isGuildChatActive);
            }

            foreach(var relatedElement in guildChatRelatedGO)
            {
                relatedElement.SetActive(model.Data.isGuildChatActive);
            }

            // The guild name is written only while guild chat is active; otherwise the label keeps
            // its last text.
            if(model.Data.isGuildChatActive)
                guildname.text = model.Data.guildName;
        }
    }
}
