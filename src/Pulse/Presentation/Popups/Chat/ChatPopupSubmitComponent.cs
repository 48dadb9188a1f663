/*
 * Sends chat input through the shared submit logic and disables the submit button while flood
 * protection is active.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatPopupSubmitComponent : ChatSubmitAbstractController
    {
        [Inject]
        private IChatProviderService _chatProviderService;
        [Inject]
        private IKeyValueService _keyValueService;

        [SerializeField]
        private Button _submitButton;

        [SerializeField]
        private UnityEvent onSubmit;

        protected override IChatProviderService GetChatProviderService()
        {
            return _chatProviderService;
        }

        public void Submit(InputField userMessage)
        {
            // Nothing is sent while the user is not connected.
            if (!_chatProviderService.IsUserConnected()) return;

            // The profanity setting is read again on each submit. onSubmit fires only when
            // SubmitMessage reports success.
            var filterProfanity = _keyValueService.GetBoolValue("filter_chat_profanity");

            if(SubmitMessage(userMessage, filterProfanity) && onSubmit != null)
            {
                onSubmit.Invoke();
            }
        }

        protected override void FloodProtectionActivated(bool floodProtectionStatus)
        {
            _submitButton.enabled = !floodProtectionStatus;
        }


    }
}
