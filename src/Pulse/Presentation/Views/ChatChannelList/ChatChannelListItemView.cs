/*
 * Scroller cell that shows a channel name from its data and reports itself to onItemClickedEvent
 * when its channel is clicked.
 */
using BridaFen.Pulse.App.Controllers.PopupControllers.ChatChannelsList;
using EnhancedUI.EnhancedScroller;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.ChatChannelList
{
	public class ChatChannelListItemView : EnhancedScrollerCellView
	{
        [SerializeField]
        private Text channelName;

        // Callbacks
        public Action<ChatChannelListItemView> onItemClickedEvent;

        public ChatChannelItemData ItemData { get; private set; }

        /// <summary>
        /// Null data is still stored, but the label then keeps whatever text it showed before.
        /// </summary>
        public void SetData(ChatChannelItemData itemData)
        {
            this.ItemData = itemData;

            if (this.ItemData != null)
            {
                SetUI();
            }
        }

        public void OnChannelClick()
        {
            // With no subscriber a click does nothing.
            if (onItemClickedEvent != null)
            {
                onItemClickedEvent(this);
            }
        }

        private void SetUI()
        {
            this.channelName.text = ItemData.channelName;
        }
    }
}
