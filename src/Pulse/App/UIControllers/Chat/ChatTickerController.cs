/*
 * Chat ticker that shows only the latest message, by asking the base list controller to retrieve
 * one message. It renders into a single ChatMessageModel found under this transform and shows a
 * placeholder message while connecting. When connectivity is lost, it switches the nav bar to its
 * blocked placeholder. On recovery, it asks the nav bar to decide again.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Services;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Common;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.Common.Chat;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.UIControllers.Chat
{
    public class ChatTickerController : ChatMessageListAbstractController
    {
        [Inject]
        private IChatProviderService _chatProviderService;

        [SerializeField]
        private ChatNavBarController chatNav;

        private ChatMessageModel chatMsgeModel;

        public ChatTickerController() {}
        
        protected override bool RetrieveMessages => true;

        protected override int RetrieveMessagesLimit => 1;

        protected override IChatProviderService GetChatProviderService()
        {
            return _chatProviderService;
        }

        /// <summary>
        /// The model is searched for once and cached. If none is found, the message is dropped.
        /// </summary>
        protected override void InstantiateChatMessage(ChatMessage chatMessage)
        {
            if (chatMessage == null)
            {
                return;
            }

            if (chatMsgeModel == null)
            {
                chatMsgeModel = ComponentUtility.FindComponentBottom<ChatMessageModel>(this.transform, true);
            }

            if (chatMsgeModel != null)
            {
                chatMsgeModel.SetModel(chatMessage);
            }
        }

        protected override void ClearContent()
        {
            if (chatMsgeModel != null)
            {
                chatMsgeModel.SetModel(null);
            }
        }

        /// <summary>
        /// Clears the current message, then shows a locally built placeholder with no extra data
        /// while the connection is attempted.
        /// </summary>
        protected override void ConnectAttempt()
        {
            ClearContent();

            string connectingString = "Connecting...";

            ChatMessage chatMessage = new ChatMessage(string.Empty, connectingString, (ChatMessageExtraData)null);
            InstantiateChatMessage(chatMessage);
        }

        protected override void OnInternetConnectionError()
        {
            chatNav.ShowChatTicker(ChatNavBarController.NavBarDisplay.Disabled);
        }

        /// <summary>
        /// The base recovery runs first, then the nav bar re-checks specs and tutorial state, which
        /// may bring the ticker back.
        /// </summary>
        protected override void OnInternetConnectionErrorRecovery()
        {
            base.OnInternetConnectionErrorRecovery();
            chatNav.DetermineChatStatus();
        }

        public void TickerAction()
        {
            SingletonUnit<PopupSystemController>.instance.Push(new PopupRequestModel(chatProviderService.ChatPopupName));
        }
    }
}
