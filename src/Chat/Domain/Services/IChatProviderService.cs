/*
 * Chat provider service used by callers. It has the same members as IChatProviderRepository but no
 * storage parameters: the ConnectToChannel URL is optional, and the preferred-channel calls take
 * only the URL. It adds ChatPopupName and has no CurrentStatus.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.Chat.Domain.Services{
    public interface IChatProviderService {
        bool OnGuildChannel { get; }

        IChatConfigurationFile ChatConfiguration { get; }

        void Initialize(IChatConfigurationFile chatConfiguration, IChatEventHandler handler, Dictionary<string, string> publicChannels);
        List<ChatMessage> prevMessages { get; set; }
        /// <summary>
        /// channelUrl defaults to null, so the method can be called with no argument at all.
        /// </summary>
        void ConnectToChannel(string channelUrl = null);
        void SavePreferredChannel(string channelUrl);
        string GetPreferredChannel();
        void Disconnect();
        void Pause(bool isPaused);
        bool Submit(string message, bool filterProfanity = true, ChatMessageExtraData data = null);
        void GetPublicChannelList(Action<Dictionary<string, string>> cb);
        void SubscribeChatMessageListController(ChatMessageListSubscriber cmlc);
        void UnsubscribeChatMessageListController(ChatMessageListSubscriber cmlc);
        void SubscribeChatConnectionController(ChatConnectionSubscriber ccs);
        void UnsubscribeChatConnectionController(ChatConnectionSubscriber ccs);
        void SubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs);
        void UnsubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs);
        void SubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs);
        void UnsubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs);
        bool IsUninitialized();
        bool IsUserConnected();

        /// <summary>
        /// ChatPopupName is a member of the service itself, although IChatConfigurationFile also
        /// carries a ChatPopupName.
        /// </summary>
        string ChatPopupName { get; }

        ChatChannel CurrentChannel { get; }
    }
}
