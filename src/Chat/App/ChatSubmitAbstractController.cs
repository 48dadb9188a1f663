using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Services;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Chat.App
{
    public abstract class ChatSubmitAbstractController : MonoBehaviour
    {
        // Class members.
        /// \brief Returns the chat provider service.
        protected abstract IChatProviderService GetChatProviderService();

        /// \brief Implements any visual feedback when the flood control status changes.
        /// \param floodProtectionStatus True if the chat is unavailable because of flood control protection. False otherwise.
        /// \return Void.
        protected abstract void FloodProtectionActivated(bool floodProtectionStatus);
        
        /// <summary>
        /// Records that the service was resolved and the flood subscriber registered, so OnDestroy
        /// does not resolve the service just to unsubscribe.
        /// </summary>
        private bool instantiated = false;
        /// \brief Reference to the chat provider service.
        private IChatProviderService _chatProviderService;
        private IChatProviderService ChatProviderService
        {
            get
            {
                if (_chatProviderService == null)
                {
                    instantiated = true;
                    _chatProviderService = GetChatProviderService();
                    // Registration happens inside the lazy getter, so the flood subscriber is
                    // added once, on the first submit.
                    _chatProviderService.SubscribeFloodProtectionController(FloodControlSubscriber);
                }

                return _chatProviderService;
            }
        }
        
        // Flood Control Subscriber.
        private ChatFloodControlSubscriber _floodControlSubscriber;
        private ChatFloodControlSubscriber FloodControlSubscriber
        {
            get
            {
                if (_floodControlSubscriber == null)
                {
                    _floodControlSubscriber = new ChatFloodControlSubscriber();
                    // A delegate built from the same instance method compares equal, so the
                    // matching removal in OnDestroy takes it off.
                    _floodControlSubscriber.FloodControlActivationDelegate += new ChatFloodControlSubscriber.FloodControlActivationHandling(FloodProtectionActivated);
                }
                return _floodControlSubscriber;
            }
        }

        /// \brief Submits the message the user has entered.
        /// \param userMessage The reference to the submit field.
        /// \param filterProfanity (Optional) Filters profanity before submitting the message.
        /// \return Returns true if the message has been submitted. False otherwise.
        public bool SubmitMessage(InputField userMessage, bool filterProfanity = true)
        {
            bool hasSubmitted = ChatProviderService.Submit(userMessage.text, filterProfanity, null);
            // The field is cleared whether or not the submit succeeded, so rejected text, for
            // example during flood protection, is lost.
            userMessage.text = string.Empty;
            return hasSubmitted;
        }

        /// \brief Called when this object is destroyed.
        private void OnDestroy()
        {
            if (instantiated)
            {
                // The service is unsubscribed before the local handler is removed.
                ChatProviderService.UnsubscribeFloodProtectionController(FloodControlSubscriber);
                _floodControlSubscriber.FloodControlActivationDelegate -= new ChatFloodControlSubscriber.FloodControlActivationHandling(FloodProtectionActivated);
            }
        }
    }
}
