/*
 * Decides which of three mutually exclusive nav-bar widgets to show: the live chat ticker, a
 * blocked placeholder or a tutorial placeholder. On Start it checks chat specs and tutorial
 * progress. If chat is active and the required tutorial is done, it connects the chat provider
 * once and shows the ticker. If the tutorial is still pending, it subscribes to tutorial
 * completion and re-evaluates when that fires. ChatTickerController also calls DetermineChatStatus
 * and ShowChatTicker when connectivity is lost and recovered.
 */
using System.Collections.Generic;
using BridaFen.Chat.BasicChat.Domain;
using BridaFen.BridaFenPubnub;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.ChatModule.Services;
using BridaFen.Pulse.Domain.ChatModule.Services;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Common.Chat
{
    public class ChatNavBarController : MonoBehaviour
    {
        /// <summary>
        /// Each value turns on exactly one of the three serialized GameObjects in ShowChatTicker.
        /// </summary>
        public enum NavBarDisplay
        {
            Enabled,
            Tutorial,
            Disabled
        }

        [SerializeField]
        private GameObject chatTicker;
        [SerializeField]
        private GameObject chatBlockPlaceholder;
        [SerializeField]
        private GameObject chatTutorialPlaceholder;

        [Inject]
        private IKeyValueService _keyValueService;
        [Inject]
        private ITutorialService _tutorialService;
        [Inject]
        private BridaFen.Chat.Domain.Services.IChatProviderService _chatProviderService;
        [Inject]
        private IChatSpecsService _chatSpecsService;
        [Inject]
        private IChatConfigurationService _chatConfigurationService;
        [Inject]
        private IDataModelService _dataModelService;

        private void Start()
        {
            DetermineChatStatus();
        }

        private void OnDestroy()
        {
            // A tutorial subscription is only made while the tutorial is incomplete, so the
            // unsubscribe is limited to that case.
            if(_tutorialService.PlayerHasCompletedRequiredTutorial == false)
            {
                _tutorialService.UnsubscribeToTutorialFinished(OnTutorialEnd);
            }
        }

        #region Tutorial

        private void OnTutorialEnd()
        {
            // Unsubscribes before re-evaluating, so the handler runs at most once for this
            // subscription; the fresh DetermineChatStatus then sees the tutorial as complete.
            _tutorialService.UnsubscribeToTutorialFinished(OnTutorialEnd);
            DetermineChatStatus();
        }

        #endregion
        
        /// <summary>
        /// Determines what nav status we have.
        /// If this player hasn't completed the tutorial block, this nav should be blocked.
        /// </summary>
        public void DetermineChatStatus()
        {
            // A disabled chat spec wins over tutorial state, and no tutorial subscription is made
            // in this case.
            if (_chatSpecsService.IsActive == false)
            {
                ShowChatTicker(NavBarDisplay.Disabled);
                return;
            }

            if (_tutorialService.PlayerHasCompletedRequiredTutorial)
            {
                InitializeChat();
                ShowChatTicker(NavBarDisplay.Enabled);
                return;
            }

            // While the tutorial is unfinished, the chat provider is not initialized; that waits
            // until OnTutorialEnd calls back.
            _tutorialService.SubscribeToTutorialFinished(OnTutorialEnd);
            ShowChatTicker(NavBarDisplay.Tutorial);
        }
        
        /// <summary>
        /// Connects to pubnub without any UI 
        /// </summary>
        private void InitializeChat()
        {
            // The provider state guard means repeated calls, such as after a tutorial end or a
            // connection recovery, reuse an existing connection instead of creating another Pubnub
            // instance.
            if (_chatProviderService.IsUninitialized())
            {
                PubnubManager.InstantiatePubnub(AppConfig.PubnubPublishKey, AppConfig.PubnubSubscribeKey,
                    string.Empty, AppConfig.PubnubUUID, new DefaultPubnubConfig(), new DefaultPubnubHandler());

                BasicChatEventHandler eventHandler = new BasicChatEventHandler();

                var channelNamesDictionary = new Dictionary<string, string>();

                var channelsList = _dataModelService.GetListMasterDataModel<IPulseChatChannel>();
                if (channelsList != null)
                {
                    for (var i = 0; i < channelsList.Count; i++)
                    {
                        var item = channelsList[i];
                        // Maps each Pubnub channel name to its localized display name.
                        // Dictionary.Add throws if two master-data channels share a
                        // PubnubChannelName.
                        channelNamesDictionary.Add(item.PubnubChannelName, item.LocalizedName);
                    }
                }
                else
                {
                    channelsList = new List<IPulseChatChannel>();
                }

                // The configuration is looked up with the device's unique identifier, then the
                // provider is initialized with the event handler and the name map before
                // connecting.
                _chatProviderService.Initialize(_chatConfigurationService.GetConfiguration(SystemInfo.deviceUniqueIdentifier),
                    eventHandler, channelNamesDictionary);
                _chatProviderService.ConnectToChannel(null);
            }
        }

        /// <summary>
        /// Exactly one widget ends up active. For example, Tutorial hides the ticker and the
        /// blocked placeholder and shows the tutorial placeholder.
        /// </summary>
        public void ShowChatTicker(NavBarDisplay display)
        {
            chatTicker.SetActive(display == NavBarDisplay.Enabled);
            chatBlockPlaceholder.SetActive(display == NavBarDisplay.Disabled);
            chatTutorialPlaceholder.SetActive(display == NavBarDisplay.Tutorial);
        }
    }
}
