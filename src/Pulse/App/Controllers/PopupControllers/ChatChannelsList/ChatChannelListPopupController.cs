/*
 * Drives the chat channel list popup: it loads the public channel list, hands it to the list
 * model, and connects to a channel when the player picks one. A connection subscriber registered
 * in Initialize reports success or failure. Success closes the popup, failure shows an error, and
 * Close removes both subscriptions. A loading spinner covers the first fetch and each connection
 * attempt, and it is stopped in ParseChannels and in both connection callbacks.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Services;
using BridaFen.Chat.Domain.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Chat.Domain;
using BridaFen.Chat.App;
using Zenject;
using BridaFen.MVP.Popups.Base;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.App.Controllers.ErrorController;

namespace BridaFen.Pulse.App.Controllers.PopupControllers.ChatChannelsList
{
    public class ChatChannelListPopupController : BasePopupController
    {
        [Inject]
        private IChatProviderService _chatProviderService;

        [Inject]
        private ILoadingService _loadingService;

        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private IErrorService _errorService;

        [Inject]
        private IErrorController _errorController;

        [SerializeField]
        private ChatChannelListModel chatChannelListPopupModel;

        [SerializeField]
        private Text currentChannel;

        private ChatConnectionSubscriber ccs;

        private bool IsConnecting = false;

        private LoadingType loadingType = LoadingType.SpinnerOverlay;
        private string loadingMessage = string.Empty;

        public override void Initialize()
        {
            loadingMessage = _localizationService.GetStringForKey("chat_loc_channel_loading");

            // The subscriptions are made before any connection can be requested, so a result from
            // ConnectToChannel is not missed.
            ccs = new ChatConnectionSubscriber();
            _chatProviderService.SubscribeChatConnectionController(ccs);
            _chatProviderService.SubscribeChatConnectionErrorController(ccs);

            ccs.ChannelConnectionDelegate += OnChannelConnection;
            ccs.ChannelConnectionErrorDelegate += OnChannelConnectionError;

            _loadingService.StartLoading(loadingType, loadingMessage);

            // The spinner started just above stays up until this callback delivers the channels to
            // ParseChannels.
            _chatProviderService.GetPublicChannelList(ParseChannels);

            currentChannel.text = _chatProviderService.CurrentChannel.name;
        }


        private void ConnectToChannel(string channelUrl)
        {
            // A second pick while a connection is pending is ignored. The flag is cleared only by
            // the success or error callback.
            if (IsConnecting) return;

            IsConnecting = true;
            _loadingService.StartLoading(loadingType, loadingMessage);
            _chatProviderService.ConnectToChannel(channelUrl);
            // The choice is saved as preferred as soon as the connection is requested, before its
            // result is known.
            _chatProviderService.SavePreferredChannel(channelUrl);
        }

        private void OnChannelConnectionError()
        {
            IsConnecting = false;
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);

            _errorController.ProcessError(
                _errorService.GetErrorByCode(1040001, string.Empty),
                null,
                ErrorConstants.ErrorAction.NONE
                );
        }

        private void OnChannelConnection(ChatChannel chatChannel)
        {
            IsConnecting = false;
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);

            Close();
        }

        public override void Close()
        {
            // Undoes both subscriptions made in Initialize so the callbacks stop reaching this
            // controller once it has closed.
            _chatProviderService.UnsubscribeChatConnectionController(ccs);
            _chatProviderService.UnsubscribeChatConnectionErrorController(ccs);

            base.Close();
        }

        private void ParseChannels(Dictionary<string, string> channels)
        {
            ChatChannelListData model = new ChatChannelListData();
            model.channels = channels;
            // Each row tap in the list view calls back into ConnectToChannel with that row's
            // channel URL.
            model.listItemAction = ConnectToChannel;

            chatChannelListPopupModel.SetModel(model);

            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }
    }
}
