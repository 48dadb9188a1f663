/*
 * Plain data carriers for the chat channel list popup: one channel row, and the whole channel set
 * with the action to run when a row is picked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ChatChannelsList
{
    public class ChatChannelItemData
    {
        public String ItemType;
        public String channelUrl;
        public String channelName;

        public Vector2 Size { get; set; }
    }

    public class ChatChannelListData
    {
        public Dictionary<String, String> channels;
        public Action<string> listItemAction;
    }
}
