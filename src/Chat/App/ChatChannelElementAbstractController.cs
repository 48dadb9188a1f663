/*
 * Unity component that keeps a ChatChannelModel in step with the chat provider's current channel.
 * On Start it copies the current channel, if there is one, into the model and then subscribes a
 * connection subscriber that is created on first use. That subscriber's ChannelConnectionDelegate
 * calls NewConnection, which pushes each newly connected channel into the model. OnDestroy
 * unsubscribes the same subscriber instance. Subclasses supply the provider service, which is
 * fetched once on first use.
 */
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Services;
using System.Collections;
using UnityEngine;

namespace BridaFen.Chat.App {
    public abstract class ChatChannelElementAbstractController : MonoBehaviour {

        private ChatConnectionSubscriber _chatConnectionSubscriber;
        protected ChatConnectionSubscriber chatConnectionSubscriber {
            get {
                if (_chatConnectionSubscriber == null) {
                    _chatConnectionSubscriber = new ChatConnectionSubscriber();
                    // The handler is attached only when the subscriber is created, so subscribing
                    // and unsubscribing both use one instance with one handler.
                    _chatConnectionSubscriber.ChannelConnectionDelegate += NewConnection;
                }
                return _chatConnectionSubscriber;
            }
        }

        private IChatProviderService _chatProviderService;
        private IChatProviderService chatProviderService {
            get {
                if (_chatProviderService == null) {
                    _chatProviderService = GetChatProviderService();
                }
                return _chatProviderService;
            }
        }
        protected abstract IChatProviderService GetChatProviderService();

        [SerializeField]
        private ChatChannelModel chatChannelModel;

        private void Start () {
            if (chatProviderService.CurrentChannel != null) {
                chatChannelModel.SetModel(chatProviderService.CurrentChannel);
            }

            // The coroutine subscribes in its first step, before its single yield.
            StartCoroutine(SubscribeToChatService());
        }

        private IEnumerator SubscribeToChatService () {
            chatProviderService.SubscribeChatConnectionController(chatConnectionSubscriber);

            yield return null;
        }

        private void UnsubscribeToChatService() {
            chatProviderService.UnsubscribeChatConnectionController(chatConnectionSubscriber);
        }

        protected virtual void NewConnection (ChatChannel c) {
            chatChannelModel.SetModel(c);
        }


        public void OnDestroy () {
            // If Start never ran, this creates the subscriber and the service on the spot just to
            // unsubscribe.
            UnsubscribeToChatService();
        }

    }
}
