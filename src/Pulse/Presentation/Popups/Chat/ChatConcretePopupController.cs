/*
 * Runs the chat popup's channel switching between the general and guild channels, and shows the
 * guild name and icon when the gamer has a guild. Switching, or opening the channel list, hides
 * the messages, blocks input through an optional overlay and asks the provider to connect. A
 * single coroutine keeps the overlay up until the provider reports a connected user. Each channel
 * connection shows the messages again and marks whether it is the guild channel, and submitted
 * messages are reported as chat page visits in batches.
 */
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.Services;
using Zenject;
using BridaFen.Chat.App;
using BridaFen.Chat.Domain;
using BridaFen.Chat.Domain.Services;
using BridaFen.Common.Singleton;
using System.Collections;
using BridaFen.MVP.Popups;
using BridaFen.MVP.Popups.Messages;
using UnityEngine;
using Object = UnityEngine.Object;
using System;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatConcretePopupController : ChatPopupAbstractController
    {
        [Inject]
        private IChatProviderService _chatProviderService;
        [Inject]
        private ILoadingService _loadingService;

        public GameObject inputBlocker;

        [SerializeField]
        private int chatMessageVisitBatchCount = 10;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private IPulseGuildService _guildService;

        [SerializeField]
        private ChatPopupGuildView view;

        private ChatConnectionSubscriber ccs;

        private ChatMessageBatcher _batcher;

        /// <summary>
        /// Counts events and passes the count to sendAction when it reaches max, and again on an
        /// explicit Send. With max 10, 23 increments send 10 and 10, and a Send on close sends the
        /// last 3. A Send with nothing counted does nothing.
        /// </summary>
        private class ChatMessageBatcher
        {
            private int count = 0;
            private int max = 0;
            private Action<int> sendAction;

            public ChatMessageBatcher(int max, Action<int> sendAction)
            {
                this.max = max;
                this.sendAction = sendAction;
            }

            public void Increment()
            {
                ++count;

                // With a max of 0 or below, every increment sends at once.
                if(count >= max)
                {
                    Send();
                }
            }

            public void Send()
            {
                if(count > 0)
                {
                    sendAction(count);
                    count = 0;
                }
            }
        }

        /// <summary>
        /// Non-null while the blocking coroutine runs. BlockWhileConnecting uses it to avoid
        /// starting a second one.
        /// </summary>
        public IEnumerator currentBlockWhileConnectingCoroutine;

        protected override IChatProviderService GetChatProviderService()
        {
            return _chatProviderService;
        }

        private string GeneralChatUrl
        {
            get
            {
                // A channel saved as preferred wins over the configured general channel.
                return _chatProviderService.GetPreferredChannel() ?? _chatProviderService.ChatConfiguration.GeneralChannelUrl;
            }
        }

        public void Awake()
        {
            SetInputBlockerState(false);
            // The batcher is built here, so OnSubmit and Close depend on Awake having run.
            _batcher = new ChatMessageBatcher(chatMessageVisitBatchCount, SendVisit);
        }

        public void SelectGeneralChat()
        {

            if (_chatProviderService.IsUserConnected())
            {
                chatPopupModel.GuildChatActive = false;

                view.SetMessagesDisplayed(false);
                _chatProviderService.ConnectToChannel(GeneralChatUrl);

                BlockWhileConnecting();
            }
        }

        public void SelectGuildChat()
        {
            if (_chatProviderService.IsUserConnected())
            {
                chatPopupModel.GuildChatActive = true;

                view.SetMessagesDisplayed(false);
                _chatProviderService.ConnectToChannel(_chatProviderService.ChatConfiguration.GuildChannelUrl);

                BlockWhileConnecting();
            }
        }

        public void SetGuildChatActive(bool active)
        {
            chatPopupModel.GuildChatActive = active;
        }

        public void OpenChannelsList()
        {
            SetInputBlockerState(true);
            // The overlay is raised before the list popup opens. OnChannelListPopupClose then
            // hands it to the blocking coroutine, which lowers it once the user is connected.
            SingletonUnit<PopupSystemController>.instance.Push(new PopupRequestModel("ChatChannelsListPopup", OnChannelListPopupClose));
        }

        private void OnChannelListPopupClose()
        {
            BlockWhileConnecting();
        }

        public override void Initialize()
        {
            base.Initialize();

            SetInputBlockerState(!_chatProviderService.IsUserConnected());

            ccs = new ChatConnectionSubscriber();
            _chatProviderService.SubscribeChatConnectionController(ccs);

            // Runs on every channel connection: it starts or keeps the overlay coroutine, shows
            // the messages again, and sets the guild flag by comparing the channel's name with the
            // guild channel URL.
            ccs.ChannelConnectionDelegate += delegate(ChatChannel channel) {
                BlockWhileConnecting();

                view.SetMessagesDisplayed(true);
                SetGuildChatActive(channel.name.Equals(_chatProviderService.ChatConfiguration.GuildChannelUrl));
            };

            var guild = _gamerService.GetCurrentGamer().Guild;

            // Without a guild, the guild name and icon are left unset.
            if (guild == null) return;

            chatPopupModel.GuildName = guild.Name;
            var iconModel = _guildService.GetGuildIcon(guild.IconId);
            view.UpdateGuildIcon(iconModel.AssetBundleLoadInfo);
        }

        public void OnSubmit()
        {
            _batcher.Increment();
        }

        public override void Close()
        {
            // Flushes submissions counted since the last full batch before closing.
            _batcher.Send();

            base.Close();
            _chatProviderService.UnsubscribeChatConnectionController(ccs);
        }

        private void SendVisit(int count)
        {
            _gamerService.VisitPageWithCount<BridaFen.Pulse.Domain.Networking.Responses.BaseResponse>(GamerConstants.PageVisitType.CHAT, count, null, null);
        }

        private void BlockWhileConnecting()
        {
            // Only one blocking coroutine runs at a time. Later calls rely on the one already
            // running.
            if (currentBlockWhileConnectingCoroutine != null)
                return;

            currentBlockWhileConnectingCoroutine = BlockWhileConnectingCoroutine();

            StartCoroutine(currentBlockWhileConnectingCoroutine);
        }

        private IEnumerator BlockWhileConnectingCoroutine()
        {
            SetInputBlockerState(true);
            // Checked once per frame until the provider reports a connected user. If it never
            // does, input stays blocked.
            while (!_chatProviderService.IsUserConnected())
            {
                yield return 0;
            }
            SetInputBlockerState(false);
            currentBlockWhileConnectingCoroutine = null;

            yield return null;
        }

        private void SetInputBlockerState(bool state)
        {
            if (inputBlocker != null)
            {
                inputBlocker.SetActive(state);
            }
        }

    }
}
