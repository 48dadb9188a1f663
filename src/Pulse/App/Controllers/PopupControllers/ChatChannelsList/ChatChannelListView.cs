/*
 * Renders the chat channel list inside an EnhancedScroller and acts as its delegate. When the list
 * model passes its checks, the channel dictionary becomes one row record per channel, each sized
 * from the prefab whose identifier is "Channel". Either the empty panel or the content panel is
 * then shown. The scroller asks this view for the cell count, each cell's size and each cell view,
 * and a tapped cell passes its channel URL to the action taken from the model.
 */
using System;
using System.Collections.Generic;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using BridaFen.Pulse.Presentation.Views.ChatChannelList;
using BridaFen.MVP.Common;


namespace BridaFen.Pulse.App.Controllers.PopupControllers.ChatChannelsList
{
    public class ChatChannelListView : SingleEventView<ChatChannelListModel>, IEnhancedScrollerDelegate
    {

        [SerializeField]
        private GameObject emptyPanel;
        [SerializeField]
        private GameObject contentPanel;
        [SerializeField]
        private EnhancedScroller myScroller;

        private List<ChatChannelItemData> itemDataList;
        private Action<string> channelListAction;

        [SerializeField]
        private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        protected override void Awake()
        {
            // emptyPanel is optional here. Both panels start hidden until a model arrives.
            if (emptyPanel != null)
            {
                emptyPanel.SetActive(false);
            }

            contentPanel.SetActive(false);

            base.Awake();
        }


        protected override bool CheckModel(ChatChannelListModel model)
        {
            if (!base.CheckModel(model))
            {
                return false;
            }

            // Data must also be set, because OnAllChecked reads its channels and action.
            return !(model.Data == null);
        }

        protected override void OnAllChecked(ChatChannelListModel model)
        {
            // Recycled cells from an earlier list are dropped before the rows are rebuilt.
            myScroller.ClearRecycled();

            Dictionary<string, string> channels = model.Data.channels;

            if (channels.Count <= 0)
            {
                itemDataList = new List<ChatChannelItemData>(0);
                contentPanel.SetActive(false);
                emptyPanel.SetActive(true);
            }
            else
            {
                emptyPanel.SetActive(false);
                contentPanel.SetActive(true);

                // Keys are the channel URLs and values are the display names. Rows follow the
                // dictionary's enumeration order.
                itemDataList = new List<ChatChannelItemData>(channels.Count);

                foreach (KeyValuePair<string, string> channel in channels)
                {
                    itemDataList.Add(new ChatChannelItemData
                        {
                            ItemType = "Channel",
                            channelUrl = channel.Key,
                            channelName = channel.Value,
                            Size = GetPrefabViewByType("Channel").GetComponent<RectTransform>().rect.size
                        });
                }
            }

            channelListAction = model.Data.listItemAction;

            // The delegate is set before ForceRefresh so the refresh reads the new itemDataList
            // through GetNumberOfCells and GetCellView.
            myScroller.Delegate = this;
            myScroller.ForceRefresh();
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            // A vertical scroller sizes a cell by the prefab height, and any other direction by
            // its width.
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                Vector2 dimensions = itemDataList[dataIndex].Size;
                return dimensions.y;
            }
            else
            {
                return itemDataList[dataIndex].Size.x;
            }
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Cells are taken from the scroller by the row's prefab and then cast, so every prefab
            // used here must be a ChatChannelListItemView.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));

            var channelListView = (ChatChannelListItemView)cellView;
            channelListView.SetData(itemDataList[dataIndex]);

            channelListView.onItemClickedEvent = OnChannelPress;

            return cellView;
        }

        private void OnChannelPress(ChatChannelListItemView itemView)
        {
            channelListAction(itemView.ItemData.channelUrl);
        }

        private EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }
            // Returns null when no prefab has that identifier.
            return null;
        }
    }
}
