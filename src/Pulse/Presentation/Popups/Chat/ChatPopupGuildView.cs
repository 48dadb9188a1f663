/*
 * Extends the chat popup view with a guild name label, guild banner sprites and a set of objects
 * that are hidden while a channel switch is in progress.
 */
using BridaFen.Chat.Presentation.Popup;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatPopupGuildView : ChatPopupView
    {
        [SerializeField]
        private Text guildname;

        [SerializeField]
        private GameObject[] channelSwapHiders;

        [SerializeField]
        private SpriteProxy[] guildBanners;


        public void UpdateGuildIcon(AssetBundleLoadInfo icon)
        {
            foreach (var item in guildBanners)
            {
                item.ChangeAsset(icon);
            }

        }

        /// <summary>
        /// The popup controller calls this with false when a switch starts and with true when a
        /// channel connects, which hides the message area in between.
        /// </summary>
        public void SetMessagesDisplayed(bool display)
        {
            foreach (var item in channelSwapHiders)
            {
                item.SetActive(display);
            }
        }

        protected override void OnAllChecked(ChatPopupModel model)
        {
            // The name is written only for guild chat. Otherwise the label keeps its previous
            // text.
            if (model.Data.isGuildChatActive)
            {
                guildname.text = model.Data.guildName;
            }
        }

    }
}
