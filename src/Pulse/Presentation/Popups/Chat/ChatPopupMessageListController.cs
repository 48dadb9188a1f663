/*
 * Fills the chat popup message list with pooled message objects from a prefab provider and keeps
 * at most MAX_ELEMENTS on screen. Each new message gets its model set and, where present, a
 * navigation service reference for its action button. Messages are queued in arrival order, and
 * once the queue grows past the limit the oldest object goes back to the provider. The same limit
 * is reported as the number of messages to fetch.
 */
using System.Collections.Generic;
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Services;
using BridaFen.Common.ObjectPool.Sync;
using BridaFen.MVP.Common;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UIControllers.Chat;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatPopupMessageListController : ChatMessageListAbstractController
    {
        [SerializeField]
        private PrefabInstanceProvider _provider;
        [SerializeField]
        private int MAX_ELEMENTS = 40;
        [SerializeField]
        private UnityEvent _onFinishEvent;
        [SerializeField]
        private bool _retrieveMessages;
        protected override bool RetrieveMessages
        {
            get
            {
                return _retrieveMessages;
            }
        }

        protected override int RetrieveMessagesLimit
        {
            get
            {
                return MAX_ELEMENTS;
            }
        }

        [Inject]
        private IChatProviderService _chatProviderService;

        [Inject]
        private IScreenNavigationService _screenNavigationService;

        private Queue<GameObject> objectsQueue = new Queue<GameObject>();

        protected override IChatProviderService GetChatProviderService()
        {
            return _chatProviderService;
        }

        protected override void InstantiateChatMessage(ChatMessage chatMessage)
        {
            // A null message or a failed instantiation adds nothing and leaves the queue
            // unchanged.
            if (chatMessage == null) return;

            GameObject chatMessageUI = _provider.InstantiateResource();
            if (chatMessageUI == null) return;

            // Model
            var model = chatMessageUI.FindComponentBottom<ChatMessageModel>(true);
            if (model != null)
                model.SetModel(chatMessage);

            // Interaction
            var interaction = chatMessageUI.FindComponentBottom<ChatMessageActionButtonController>(true);
            if (interaction != null)
            {
                interaction.SetScreenNavigationReference(_screenNavigationService);
            }

            chatMessageUI.name = string.Format("[{0}]", chatMessage.Sender);
            objectsQueue.Enqueue(chatMessageUI);

            // With the default of 40, the 41st message returns the first one to the pool, so the
            // list never holds more than 40.
            if (objectsQueue.Count > MAX_ELEMENTS)
            {
                _provider.ReturnObject(objectsQueue.Dequeue());
            }
        }

        protected override void ClearContent()
        {
            _provider.ClearContent();
            // The queue is cleared together with the provider's content so that it tracks only
            // objects shown after the clear.
            objectsQueue.Clear();
        }

        protected override void ConnectAttempt()
        {
            ClearContent();

            string connecting = "Connecting...";

            // A placeholder message with an empty sender, so its object is named "[]".
            ChatMessage chatMessage = new ChatMessage(string.Empty, connecting, null);
            InstantiateChatMessage(chatMessage);
        }
    }
}
