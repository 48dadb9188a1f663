using System;
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using BridaFen.Supernova.Client;

namespace BridaFen.Chat.Domain
{
    /// \brief Class for event handler.
    public class ChatEventHandler : IChatEventHandler
    {
		// Types.
		protected delegate void FloodControlActivationHandling(bool c);
        protected delegate void OnChatClearContent();
		protected delegate void OnChatConnectAttempt();
		protected delegate void OnChatMessageReceivedEvent(ChatMessage message);
		protected delegate void OnConnectError();
		protected delegate void OnConnectHandling(ChatChannel c);
		protected delegate void OnInternetError();
		protected delegate void OnInternetErrorRecovery();
        protected delegate void OnRetrieveMessagesHandling();
		
		// Delegates.
		protected OnChatMessageReceivedEvent MessageArrived;
        protected OnChatClearContent ClearContent;
        protected OnChatConnectAttempt ConnectAttempt;
        protected OnInternetError InternetError;
        protected OnInternetErrorRecovery InternetErrorRecovery;
        protected OnRetrieveMessagesHandling RetrieveMessages;
        protected OnConnectHandling ChannelConnection;
        protected OnConnectError ChannelConnectionError;
        /// <summary>
        /// Each field is a multicast delegate that is null while it has no subscribers, which is
        /// why each raise method checks for null first.
        /// </summary>
        protected FloodControlActivationHandling FloodProtectionActivated;

        // Helpers
        private int currentSubscribersAmount;

        public ChatEventHandler()
        {
        }

        /// \brief Subscribes a chat message list controller to this event handler.
        /// \param cmlc The chat message list controller to be subscribed.
        /// \remarks It calls the methods of the controller when an chat event occurs.
        virtual public void SubscribeChatMessageListController(ChatMessageListSubscriber cmlc)
        {
            // Notifications and Chat messages received.
            MessageArrived += cmlc.AddNewMsge;

            // Chat service indicates that the chat content must be cleared.
            ClearContent += cmlc.ClearContent;

            // Chat service indicates that it is about to attempt to connect.
            ConnectAttempt += cmlc.ConnectAttempt;
            
			// Chat service indicates that it has an error on the internet connection.
			InternetError += cmlc.ConnectionError;
           
			// Chat service indicates that the internet connection has been restablished after an error.
			InternetErrorRecovery += cmlc.ConnectionErrorRecovery;
            
			// Chat service indicates that the cached messages have been retrieved.
			RetrieveMessages += cmlc.ProcessRetrievedMessages;

            // Counts subscribe calls, not distinct subscribers; subscribing the same instance
            // twice counts twice and adds each handler twice.
            currentSubscribersAmount++;
        }

        /// \brief Unsubscribes a chat message list controller from this event handler.
        /// \param cmlc The chat message list controller to be unsubscribed.
        /// \remarks It stops calling the methods of the controller when an chat event occurs.
        virtual public void UnsubscribeChatMessageListController(ChatMessageListSubscriber cmlc)
        {
            // Notifications and Chat messages received.
            MessageArrived -= cmlc.AddNewMsge;
            
            // Chat service indicates that the chat content must be cleared.
            ClearContent -= cmlc.ClearContent;
            
            // Chat service indicates that it is about to attempt to connect.
            ConnectAttempt -= cmlc.ConnectAttempt;
            
            // Chat service indicates that it has an error on the internet connection.
            InternetError -= cmlc.ConnectionError;
            
            // Chat service indicates that the internet connection has been restablished after an error.
            InternetErrorRecovery -= cmlc.ConnectionErrorRecovery;
            
            // Chat service indicates that the cached messages have been retrieved.
			RetrieveMessages -= cmlc.ProcessRetrievedMessages;

            // Decrements even if the subscriber was never added, so the count can go below the
            // real number or negative.
            currentSubscribersAmount--;
        }
        
        /// \brief Subscribes a chat connection subscriber to this chat event handler.
        /// \param ccs The chat connection subscriber.
        /// \return Void.
        public void SubscribeChatConnectionController(ChatConnectionSubscriber ccs)
        {
            // Used both by OnConnect and by ProcessChatConnection, which throws if the subscriber
            // has no handler assigned.
            ChannelConnection += ccs.ProcessChatConnection;
        }
        
        /// \brief Unsubscribes a chat connection subscriber from this chat event handler.
        /// \param ccs The chat connection subscriber.
        /// \return Void.
        public void UnsubscribeChatConnectionController(ChatConnectionSubscriber ccs)
        {
            ChannelConnection -= ccs.ProcessChatConnection;
        }
        
        /// \brief Subscribes a chat connection error subscriber to this chat event handler.
        /// \param ccs The chat connection subscriber.
        /// \return Void.
        public void SubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs)
        {
            ChannelConnectionError += ccs.ProcessChatConnectionError;
        }
        
        /// \brief Unsubscribes a chat connection subscriber from this chat event handler.
        /// \param ccs The chat connection subscriber.
        /// \return Void.
        public void UnsubscribeChatConnectionErrorController(ChatConnectionSubscriber ccs)
        {
            ChannelConnectionError -= ccs.ProcessChatConnectionError;
        }
        
        public void SubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs)
        {
            // Flood state is pushed to every registered subscriber by ActivateFloodProtection.
            FloodProtectionActivated += cfcs.SetFloodControlActive;
        }
        
        public void UnsubscribeFloodProtectionController(ChatFloodControlSubscriber cfcs)
        {
            FloodProtectionActivated -= cfcs.SetFloodControlActive;
        }

		/// <summary>
		/// Raised after the cache is filled; each list subscriber then decides whether to show it.
		/// </summary>
		public void OnPreviousMessagesRetrieved()
		{
			if (RetrieveMessages != null)
				RetrieveMessages();
		}

        /// <summary>
        /// Reflects the subscribe and unsubscribe call balance of message list controllers only;
        /// connection and flood subscribers are not counted.
        /// </summary>
        public int GetSubscribersAmount()
        {
            return currentSubscribersAmount;
        }

        // IChatEventHandler implementation
        // remarks: This version of the event handler send notifications when message hod msge and errors occurs
              
        public void OnInternetConnectionError()
        {
            if (InternetError != null)
                InternetError();
        }
        
		public void OnInternetConnectionErrorRecovery()
        {
            if (InternetErrorRecovery != null)
                InternetErrorRecovery();
        }
        
        public void ActivateFloodProtection(bool b)
        {
            if (FloodProtectionActivated != null)
                FloodProtectionActivated(b);
        }

        /// \brief Implements the IChatEventHandler interface.
        public void ClearAllContent()
        {
            if (ClearContent != null)
                ClearContent();
        }

        /// \brief Called when credentials have been processed, and a connection to the chat will be ongoing.
        public void OnConnectAttempt()
        {
            if (ConnectAttempt != null)
                ConnectAttempt();
        }
    
        /// \brief Implements the IChatEventHandler interface.
        /// <remarks> All data (message history and roster) received. </remarks>
        public virtual void OnAllDataReceived(Exception e)
        {
        }
        
        /// \brief Implements the IChatEventHandler interface.
        /// <remarks> Indicates that all messaging for any channels has ended. </remarks>
        public virtual void OnAllMessagingEnded()
        {
        }
        
        /// \brief Implements the IChatEventHandler interface.
        /// <remarks> Add handling for receiving messages for all channels that have messaging hidden. </remarks>
        public virtual void OnAllMessagingHidden()
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnBroadcastMessageReceived(ChatMessage m, Exception e)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnChannelLeft(ChatChannel c, Exception e)
        {
        }

        /// \brief Called when finished successfully establishing a connection to the chat.
        public virtual void OnConnect(ChatChannel c)
        {
            // A null channel is dropped silently, so connection subscribers never receive null.
            if (c != null)
            {
                if (ChannelConnection != null)
                    ChannelConnection(c);
            }
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnConnectionError()
        {
            if (ChannelConnectionError != null)
                ChannelConnectionError();
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnError(int errorCode, Exception e)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessageDelivery(string msge, bool sent, string tempId, Exception e)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessageReceived(ChatMessage m)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessagingChannelUpdatedEvent(ChatChannel channel, Exception e)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessagingEndedEvent(ChatChannel channel, Exception e)
        {
        }
        
        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessagingHiddenEvent(ChatChannel channel, Exception e)
        {
        }
        
        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessagingStartedEvent(ChatChannel channel, Exception e)
        {
        }
        
        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnMessagingUpdatedEvent(ChatChannel channel, Exception e)
        {
        }

        /// \brief Implements the IChatEventHandler interface.
        public virtual void OnSystemMessageReceived(ChatMessage m, Exception e)
        {
        }
    }
}
