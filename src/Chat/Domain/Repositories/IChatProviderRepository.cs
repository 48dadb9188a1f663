/*
 * Chat provider backend: lifecycle status, connecting to a channel, saving the preferred channel,
 * submitting messages, listing public channels and registering subscribers. Initialize receives
 * the configuration, the event handler and a map of public channels. The connect and
 * preferred-channel calls take an ILocalStorageService explicitly, which IChatProviderService does
 * not.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using BridaFen.Infrastructure.LocalStorage.Services;
using System;
using System.Collections.Generic;

namespace BridaFen.Chat.Domain.Repositories {
    /// <summary>
    /// Uninitialized is declared first, so it is the enum's default value (0); the remaining states
    /// follow as Disconnected, Connecting and Connected.
    /// </summary>
    public enum ChatProviderStatus {
        Uninitialized,
        Disconnected,
        Connecting,
        Connected
    }

    public interface IChatProviderRepository {
        bool OnGuildChannel { get; }

        IChatConfigurationFile ChatConfiguration { get; }

        ChatProviderStatus CurrentStatus { get; }
        List<ChatMessage> prevMessages { get; set; }
        void Initialize(IChatConfigurationFile configuration, IChatEventHandler handler, Dictionary<string, string> publicChannels);
        void ConnectToChannel(string channelUrl, ILocalStorageService storageService);
        void SavePreferredChannel(string channelUrl, ILocalStorageService storageService);
        string GetPreferredChannel(ILocalStorageService localStorage);
        void Disconnect();
        void Pause(bool isPaused);
        /// <summary>
        /// filterProfanity defaults to true and data defaults to null, so a call that passes only
        /// the text gets both defaults.
        /// </summary>
        bool Submit(string message, bool filterProfanity = true, ChatMessageExtraData data = null);
        /// <summary>
        /// The public channel list is handed back through a callback rather than a return value, so
        /// the result can arrive after the call returns.
        /// </summary>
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

        ChatChannel CurrentChannel { get; }
    }
}
