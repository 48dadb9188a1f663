using System.Collections;
using System.Collections.Generic;
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Services;
using UnityEngine;

namespace BridaFen.Chat.App
{
    /// \brief Base controller for the chat messages list.
    public abstract class ChatMessageListAbstractController : MonoBehaviour
    {
        // Methods.
        /// \brief gets the chat provider service
        protected abstract IChatProviderService GetChatProviderService();
        
        /// \brief Clean the chat content.
        /// \return void.
        protected abstract void ClearContent();
        
        /// \brief Called when an attempt to connect the chat is about to be performed.
        /// \return void.
        protected abstract void ConnectAttempt();
        
        /// \brief Instantiates the chat message model.
        /// \param chatMessage The chat message model to be displayed.
        /// \return void.
        protected abstract void InstantiateChatMessage(ChatMessage chatMessage);

        // Properties.
        /// \brief The domain component. Subscribes the oject to this service.
        private ChatMessageListSubscriber _chatComponent;
        /// <summary>
        /// The subscriber is built on first access and wired to this controller's handlers once;
        /// both Start and OnDestroy go through this getter, so they subscribe and unsubscribe the
        /// same instance.
        /// </summary>
        protected ChatMessageListSubscriber chatComponent
        {
            get
            {
                if (_chatComponent == null)
                {
                    // Instantiation of the chat component.
                    _chatComponent = new ChatMessageListSubscriber();
                
                    // Subscription of the methods.
                    // Called when a message is received.
                    _chatComponent.MessageArrivedDelegate += AddNewMsge;
                    
                    // Called when the content must be cleared.
                    _chatComponent.ClearContentDelegate += ClearContent;
                    
                    // Called when a attempt to connect the chat must be performed.
                    _chatComponent.ConnectAttemptDelegate += ConnectAttempt;
                    
                    // Called when there is an internet connection error.
                    _chatComponent.ConnectionErrorDelegate += OnInternetConnectionError;
                    
                    // Called when the internet connection has been restablished.
                    _chatComponent.ConnectionErrorRecoveryDelegate += OnInternetConnectionErrorRecovery;
                    
                    // Called when the messages has been retrieved.
                    _chatComponent.MessagesRetrievedDelegate += RetrievePreviousMessages;
                }

                return _chatComponent;
            }
        }
        
        /// \brief Reference to the chat provider service.
        private IChatProviderService _chatProviderService;
        protected IChatProviderService chatProviderService
        {
            get
            {
                if (_chatProviderService == null)
                {
                    // Resolved lazily on first use and cached, so GetChatProviderService is called
                    // at most once while it returns non-null.
                    _chatProviderService = GetChatProviderService();
                }
                return _chatProviderService;
            }
        }

        // Virtual
        /// \brief True if the controller must retrieve the previous mesages, false otherwise.
        protected virtual bool RetrieveMessages
        {
            get
            {
                // Off by default, so cached messages are ignored unless a subclass opts in.
                return false;
            }
        }
        
        /// \brief The maximum number of messages to be retrieved.
        protected virtual int RetrieveMessagesLimit
        {
            get
            {
                // With the default limit of 0, a non-empty cache is cut to an empty range and
                // nothing is shown.
                return 0;
            }
        }
        
        /// \brief The content to display to the use when there is an error on the internet connection.
        /// For example, this controller can filter and display to the user a custom error message for the most common internet errors.
        /// \remarks This can be overriden.
        public virtual string CheckYourConnectionMsge
        {
            get
            {
                return ("Check your internet connection.");
            }
        }
        
        /// \brief The content to display to the use when there was an error on the internet connection, but this has been restablished.
        /// For example, this controller can filter and display to the user a custom error message for the most common internet errors.
        /// \remarks This can be overriden.
        protected virtual string ConnectionRestablishedMsge
        {
            get
            {
                return ("Chat connection restablished.");
            }
        }

        // Messages.
        /// \brief Use this for initialization
        private void Start()
        {
            // Initialize the controller on the domain side.
            StartCoroutine(SubscribeToChatService());
        }

        /// \brief Retrieves the old messages if the user is subscribed to this service.
        protected void RetrievePreviousMessages()
        {
            // Called for the retrieved-messages event; when the flag is off the cache is skipped,
            // with no placeholder either.
            if (RetrieveMessages)
            {
                ProcessOldMessages(chatProviderService.prevMessages);
            }
        }

        /// \brief Method called when the internet connection has an error.
        protected virtual void OnInternetConnectionError()
        {
            // Make up a chat message with the proper information.
            ChatMessage newErrorMessage = new ChatMessage(string.Empty, CheckYourConnectionMsge, null);
        
            // Pass the custom message to the chat message list to be instantiated.
            InstantiateChatMessage(newErrorMessage);
        }

        /// \brief Method called when the internet connection is restablished after an error.
        protected virtual void OnInternetConnectionErrorRecovery()
        {
            // The list is cleared first so the replayed cache does not duplicate messages already
            // on screen; the notice is added last so it appears after them.
            ClearContent();
            ProcessOldMessages(chatProviderService.prevMessages);
            
            // Make up a chat message with the proper information.
            ChatMessage newErrorMessage = new ChatMessage(string.Empty, ConnectionRestablishedMsge, null);
        
            // Pass the custom message to the chat message list to be instantiated.
            InstantiateChatMessage(newErrorMessage);
        }
        
        /// \brief Subscribes the controller to the chat messages service.
        private IEnumerator SubscribeToChatService()
        {
            // The coroutine yields nothing, so the subscription completes within the first step
            // started from Start.
            chatProviderService.SubscribeChatMessageListController(chatComponent);
            yield break;
        }
        
        /// \brief Unsubscribe this controller to the chat messages service.
        private void UnsubscribeToChatService()
        {
            // Uses the same cached subscriber as the subscribe call, so the delegate removals
            // match the ones added.
            chatProviderService.UnsubscribeChatMessageListController(chatComponent);
        }

        /// \brief Retrieves the old messages if the user is subscribed to this service.
        /// \param oldMsges The list of the old messages to be retrieved.
        protected void ProcessOldMessages(List<ChatMessage> oldMsges)
        {
            // If there are no old messages to be retrieved, fire new msge flow anyway to update state info.
            if (oldMsges.Count == 0)
            {
                // A null message is passed on so the subclass still runs its new-message flow;
                // InstantiateChatMessage implementations must accept null.
                AddNewMsge(null);
                return;
            }
            
            // Discard remaining messages
            if (oldMsges.Count > RetrieveMessagesLimit)
            {
                // Keeps only the newest entries at the end of the list. Example: 30 cached, limit
                // 10, gives remaining 20 and GetRange(20, 10), the last ten.
                int remaining = oldMsges.Count - RetrieveMessagesLimit;
                oldMsges = oldMsges.GetRange(remaining, RetrieveMessagesLimit);
            }
            
            // Process each old message
            foreach (ChatMessage msge in oldMsges)
            {
                // Each old message goes through the same path as a live one, oldest first.
                AddNewMsge(msge);
            }
        }
        
        /// \brief Adds a new messages to the queue.
        private void AddNewMsge(ChatMessage chatMessage)
        {
            // Pass the information to the chat message list to be instantiated.
            InstantiateChatMessage(chatMessage);
        }

        /// \brief Called when the object is destroyed.
        public void OnDestroy()
        {
            // Unsubscribe this controller to the chat service.
            UnsubscribeToChatService();
        }
    }
}
