/*
 * Hub that chat listeners register with and that chat events are pushed into. Message-list,
 * connection, connection-error and flood-control subscribers each have their own
 * subscribe/unsubscribe pair, and GetSubscribersAmount counts them. The On methods carry
 * connection state, messages, delivery results and channel lifecycle changes. Many of them pair
 * their payload with an Exception parameter.
 */
using System;
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;

namespace BridaFen.Chat.Domain {
    public interface IChatEventHandler {
        void SubscribeChatMessageListController(ChatMessageListSubscriber chmlc);
        void UnsubscribeChatMessageListController(ChatMessageListSubscriber chmlc);
        void SubscribeChatConnectionController(ChatConnectionSubscriber ccs);
        void UnsubscribeChatConnectionController(ChatConnectionSubscriber ccs);
        /// <summary>
        /// Connection-error subscribers use the same ChatConnectionSubscriber type as connection
        /// subscribers but register through their own separate pair.
        /// </summary>
        void SubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs);
        void UnsubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs);
        void SubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs);
        void UnsubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs);
        int GetSubscribersAmount();
        void ClearAllContent();
        void OnConnectAttempt();
        void OnInternetConnectionError();
        void OnInternetConnectionErrorRecovery();
        void OnPreviousMessagesRetrieved();
        /// <summary>
        /// A single bool flag serves both to turn flood protection on and to turn it off.
        /// </summary>
        void ActivateFloodProtection(bool b);
        void OnAllDataReceived(Exception e);
        void OnAllMessagingEnded();
        void OnAllMessagingHidden();
        void OnBroadcastMessageReceived(ChatMessage m, Exception e);
        void OnChannelLeft(ChatChannel c, Exception e);
        void OnConnect(ChatChannel c);
        void OnConnectionError();
        void OnError(int errorCode, Exception e);
        void OnMessageDelivery(string msge, bool sent, string tempId, Exception e);
        void OnMessageReceived(ChatMessage m);
        void OnMessagingChannelUpdatedEvent(ChatChannel channel, Exception e);
        void OnMessagingEndedEvent(ChatChannel channel, Exception e);
        void OnMessagingHiddenEvent(ChatChannel channel, Exception e);
        void OnMessagingStartedEvent(ChatChannel channel, Exception e);
        void OnMessagingUpdatedEvent(ChatChannel channel, Exception e);
        void OnSystemMessageReceived(ChatMessage m, Exception e);
    }
}
