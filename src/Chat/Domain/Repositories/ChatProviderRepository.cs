/*
 * Runs a chat client over PubnubManager as a Unity component. It subscribes to one channel at a
 * time, loads that channel's recent history, relays incoming messages through an event processor
 * to the chat event handler, and publishes user and system messages. currentStatus moves from
 * Uninitialized to Disconnected in Initialize, and to Connecting when a subscribe is issued. It
 * becomes Connected once the join completes: directly on a recovery, otherwise after the history
 * request ends. A coroutine started in Initialize checks reachability every second while connected
 * or connecting, and retries the last channel every five seconds while disconnected. Flood control
 * counts submissions in a sliding time window and blocks Submit for a penalty that grows with each
 * activation.
 */
using BridaFen.Chat.App;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Repositories;
using BridaFen.Chat.Infrastructure;
using BridaFen.BridaFenPubnub;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
                 
                 
using PubNubMessaging.Core;
using BridaFen.ProfanityFilter.Domain;

namespace BridaFen.Chat.Domain.Repositories
{
    public class ChatProviderRepository : MonoBehaviour, IChatProviderRepository
    {
    	/// <summary>
    	/// Local-storage key under which SavePreferredChannel stores the chosen channel and
    	/// GetPreferredChannel reads it back.
    	/// </summary>
    	private const string PREFERRED_CHANNEL_KEY = "preferred-chat-channel";
    	/// <summary>
    	/// Caps both the history fetch size and the number of messages prevMessages keeps; with 30,
    	/// a list of 35 loses its first 5 entries on the next read.
    	/// </summary>
    	private const int MAX_RETRIEVE_LIST_ELEMENTS = 30;
    	
        /// <summary>
        /// One pending history fetch; ProcessNextHistoryRequest calls onSuccess or onError from its
        /// completion callbacks.
        /// </summary>
        private class HistoryRequestInfo
        {
            public string channel;
            public Action<string,List<ChatMessage>> onSuccess;
            public Action<string, PubnubClientError> onError;
            
        }
        public IChatConfigurationFile ChatConfiguration { get { return chatConfiguration; } }
        private IChatConfigurationFile chatConfiguration;

        /// <summary>
        /// Set when reachability is lost, so the next HandleConnect treats the join as a recovery:
        /// it skips the history fetch and reports recovery instead.
        /// </summary>
        private bool connectionRecovery;
        /// <summary>
        /// When true, the next completed join posts no "user has joined" message; ConnectAfterDelay
        /// clears it, and pausing and recovery set it.
        /// </summary>
        private bool supressJoinedMessage;

        /// <summary>
        /// Requests run one at a time; historyQueueBusy stays true from dequeue until that
        /// request's success or error callback runs.
        /// </summary>
        private Queue<HistoryRequestInfo> historyQueue = new Queue<HistoryRequestInfo> ();
        private bool historyQueueBusy;

        private EventProcessor mEventProcessor;
        private IChatEventHandler _chatEventHandler;

        /// <summary>
        /// Creates a default ChatEventHandler on first read if none was given, so calls through
        /// this property never see null.
        /// </summary>
        private IChatEventHandler chatHandler
        {
            set { _chatEventHandler = value; }
            get
            {
                if (_chatEventHandler == null)
                    _chatEventHandler = new ChatEventHandler ();

                return _chatEventHandler;
            }
        }

        private ChatProviderStatus currentStatus;
        public ChatProviderStatus CurrentStatus
        { 
            get{ return currentStatus; } 
        }
        private ChatChannel _currentChannel;
        public ChatChannel CurrentChannel
        { 
            get{ return _currentChannel; } 
        }
        private bool onGuildChannel;
        public bool OnGuildChannel
        { 
            get{ return onGuildChannel; } 
        }

        private List<ChatChannel> _publicChannels = new List<ChatChannel> ();
        private Dictionary<string,string> _publicChannelsDict = new Dictionary<string,string> ();
        private List<ChatChannel> _guildChannels = new List<ChatChannel> ();
        /// <summary>
        /// Channels unsubscribed but not yet confirmed by HandleDisconnect; ConnectToChannel waits
        /// on a channel listed here before subscribing to it again.
        /// </summary>
        private List<string> _pendingDisconnects = new List<string> ();

        /// <summary>
        /// Last channel passed to Subscribe; the recovery coroutine reconnects to it, and
        /// Disconnect unsubscribes it when no current channel is set.
        /// </summary>
        private string lastConnectionUrl;


        // async connection check
        private bool lastStatusIsConnected = true;


        private List<ChatMessage> _prevMessages = new List<ChatMessage>();
        /// <summary>
        /// Reading trims the oldest entries from the front so that at most
        /// MAX_RETRIEVE_LIST_ELEMENTS remain. Setting ignores null, and otherwise reverses the
        /// given list in place, so the caller's list and this one are the same object afterwards.
        /// </summary>
        public List<ChatMessage> prevMessages 
        { 
            get 
            {
                if (_prevMessages.Count > MAX_RETRIEVE_LIST_ELEMENTS)
                {
                    _prevMessages.RemoveRange(0, _prevMessages.Count - MAX_RETRIEVE_LIST_ELEMENTS);
                }
                return _prevMessages;
            }
            set 
            {
                if (value != null)
                {
                    _prevMessages = value; 
                    _prevMessages.Reverse();
                }
            }
        }

        public ChatProviderRepository ()
        {

        }

        private bool _isPaused;

        /// <summary>
        /// Unpausing only clears the flag; the recovery coroutine then sees Disconnected and
        /// resubscribes.
        /// </summary>
        public void Pause (bool isPaused)
        {
            // The flag is set before Disconnect so the recovery coroutine, which checks it, does
            // not immediately reconnect the channel just dropped.
            _isPaused = isPaused;
            if (_isPaused)
            {
                Disconnect ();
                supressJoinedMessage = true;
            }
        }
        
        /// <summary>
        /// Unity calls this when the application is backgrounded or resumed.
        /// </summary>
        void OnApplicationPause (bool isPaused)
        {
            Pause (isPaused);
        }
        
        /// <summary>
        /// Runs only while Uninitialized; later calls return without changing the handler,
        /// configuration or channels.
        /// </summary>
        public void Initialize (IChatConfigurationFile configurationFile, IChatEventHandler handler, Dictionary<string,string> publicChannels)
        {            
            if (currentStatus != ChatProviderStatus.Uninitialized)
                return;
                
            if (publicChannels == null)
                throw new System.ArgumentNullException ("publicChannels dict is null, must define public channels");
            
            _publicChannelsDict = publicChannels;
            foreach (KeyValuePair<string,string> kvp in publicChannels) 
            {
                // Each dictionary value, passed through ProcessChatChannelName, becomes the first
                // ChatChannel argument and its key the second; later lookups match on
                // pubNubChannelName.
                ChatChannel chatChannel = new ChatChannel (ProcessChatChannelName (kvp.Value), kvp.Key);
                _publicChannels.Add (chatChannel);
            }
            chatConfiguration = configurationFile;
            chatHandler = handler;
            // The coroutine starts while the status is still Uninitialized and waits in one-second
            // steps until it becomes Disconnected below. From then on it attempts connections on
            // its own, even if no one calls ConnectToChannel.
            StartCoroutine (CheckChatConnectionCR ());
            LinkChatEventHandlers ();
            currentStatus = ChatProviderStatus.Disconnected;
        }

        /// <summary>
        /// Returns the name unchanged.
        /// </summary>
        private string ProcessChatChannelName (string channelName)
        {
            return channelName;
        }
        
        public void SetConfiguration (IChatConfigurationFile configurationFile)
        {
            chatConfiguration = configurationFile;
        }

        private void LinkChatEventHandlers ()
        {
            InitEventProcessor ();
        }

        /// <summary>
        /// If the channel is still being unsubscribed, the connect is deferred to a coroutine;
        /// otherwise it runs now as a non-recovery connect.
        /// </summary>
        public void ConnectToChannel (string channelId, BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService localStorage)
        {
            if (_pendingDisconnects.Contains(channelId))
            {
				Debug.Log ("[" + Time.frameCount + "]: Attempting to connect to " + channelId + " after disconnect. State is " + currentStatus);

                StartCoroutine (ConnectAfterDisconnect (channelId, localStorage));
            }
            else
            {
                ConnectToChannel (channelId, localStorage, false);
            }
        }

        /// <summary>
        /// Polls once per frame until HandleDisconnect removes the channel from
        /// _pendingDisconnects, then connects.
        /// </summary>
        private IEnumerator ConnectAfterDisconnect (string channelId, BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService localStorage)
        {
            while (_pendingDisconnects.Contains(channelId))
            {
                yield return 0;
            }

            ConnectToChannel (channelId, localStorage, false);
        }
        
        private void ConnectToChannel (string channelName, BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService localStorage, bool recoveringConnection)
        {
            // Returns without doing anything when reachability is down or a connect is already in
            // progress, so repeated calls during Connecting are dropped.
            if (!ConnectionTester.InternetConnectionAvailable () || currentStatus == ChatProviderStatus.Connecting) 
            {
                return;
            }
            Debug.Log ("[" + Time.frameCount + "]: Attempting to connect to " + channelName + ". State is " + currentStatus);
			
            // A null name falls back, in order, to the guild channel, the preferred channel and
            // the default. For example, the coroutine's first attempt passes a null
            // lastConnectionUrl and a null localStorage, so it ends at the guild channel or else
            // DefaultChannelUrl.
            channelName = channelName ?? chatConfiguration.GuildChannelUrl ?? GetPreferredChannel (localStorage) ?? chatConfiguration.DefaultChannelUrl;
            var currentCh = CurrentChannel;
            // Asking for the channel already joined, outside recovery and while not Disconnected,
            // skips resubscribing and reruns HandleConnect, which fetches history again.
            if (recoveringConnection == false && currentCh != null && currentCh.pubNubChannelName == channelName
                && currentStatus != ChatProviderStatus.Disconnected)
            {
                chatHandler.OnConnectAttempt ();
                
                currentStatus = ChatProviderStatus.Connecting;
                HandleConnect (currentCh.pubNubChannelName);
                return;
            }

            chatHandler.OnConnectAttempt ();
            
            currentStatus = ChatProviderStatus.Connecting;

            // The old channel stays marked pending until its unsubscribe callback arrives, so a
            // quick reconnect to it waits in ConnectAfterDisconnect.
            if (CurrentChannel != null)
            {
                _pendingDisconnects.Add (CurrentChannel.pubNubChannelName);
                PubnubManager.Unsubscribe (CurrentChannel.pubNubChannelName, HandleDisconnect);
            }


			// The status stays Connecting until HandleConnect finishes the join, or until
			// HandleSubscribeError sets Disconnected.
			PubnubManager.Subscribe<ChatMessage> (channelName, HandleMessage, HandleConnect, HandleSubscribeError);
            lastConnectionUrl = channelName;


        }

        public void SavePreferredChannel (string channelId, BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService localStorage)
        {
            localStorage.Save (PREFERRED_CHANNEL_KEY, channelId);
            
        }

        public string GetPreferredChannel (BridaFen.Infrastructure.LocalStorage.Services.ILocalStorageService localStorage)
        {
            if (localStorage == null)
                return null;

            if (_publicChannels == null || _publicChannels.Count < 1)
                return null;

            // Passes the first public channel's name as the fallback argument, so with nothing
            // saved the first public channel becomes the preferred one.
            string lastActive = localStorage.GetString (PREFERRED_CHANNEL_KEY, _publicChannels [0].pubNubChannelName);

            if (string.IsNullOrEmpty (lastActive))
                return null;
            else
                return lastActive;
        }

        /// <summary>
        /// Does nothing before a connect has started or when already disconnected. The unsubscribe
        /// has no callback, so _pendingDisconnects is untouched. While not paused, the recovery
        /// coroutine takes the resulting Disconnected status as a cue to reconnect to
        /// lastConnectionUrl.
        /// </summary>
        public void Disconnect ()
        {
            if (currentStatus < ChatProviderStatus.Connecting
                || currentStatus == ChatProviderStatus.Disconnected) 
            {
                return;
            }
            PubnubManager.Unsubscribe (CurrentChannel != null ? CurrentChannel.pubNubChannelName : lastConnectionUrl, null);
            currentStatus = ChatProviderStatus.Disconnected;
        }

        public void GetPublicChannelList (Action<Dictionary<string,string>> cb)
        {
            if (cb != null)
            {
                // The callback is queued on the event processor instead of being called directly,
                // so it runs when the processor handles its queue.
                mEventProcessor.QueueEvent (() =>
                {
                    cb (_publicChannelsDict);
                });
            }
        }



        /// <summary>
        /// Returns false, publishing nothing, for an empty message, no current channel, a status
        /// before Connecting or Disconnected, or active flood control. True means only that the
        /// publish was issued; publish errors go to HandlePublishError.
        /// </summary>
        public bool Submit (string message, bool filterProfanity = true, ChatMessageExtraData data = null)
        {
            if (string.IsNullOrEmpty (message))
            {
                return false;
            }
            
            if (currentStatus < ChatProviderStatus.Connecting
                || currentStatus == ChatProviderStatus.Disconnected
                || CurrentChannel == null) 
            {
                return false;
            }

            if (FloodControlActivated)
            {
                return false;
            }

            string msg = filterProfanity ? ProfanityCleaner.Clean (message, "***") : message;
            // The submission is counted before publishing, so the message that reaches the limit
            // is still sent and only the following ones are refused.
            RegisterMessageSubmission ();
            var chatMsg = new ChatMessage (ChatConfiguration.UserName, msg, data);

            PubnubManager.Publish (CurrentChannel.pubNubChannelName, chatMsg, null, HandlePublishError);
            return true;

        }

        /// <summary>
        /// Skips flood control and profanity filtering, and sends under the localized system sender
        /// key rather than the user name.
        /// </summary>
        public bool SystemSubmit (string message, ChatMessageExtraData data = null)
        {
            if (string.IsNullOrEmpty (message))
            {
                return false;
            }
            
            if (currentStatus < ChatProviderStatus.Connecting || currentStatus == ChatProviderStatus.Disconnected)
            {
                return false;
            }


            var chatMsg = new ChatMessage (LocalizationHelper.LocalizeSystemSender, message, data);
            PubnubManager.Publish (CurrentChannel.pubNubChannelName, chatMsg, null, HandlePublishError);
            return true;
        }

        
        void HandleHistoryReceived (string channel, List<ChatMessage> messages)
        {
            StartCoroutine (ConnectAfterDelay (messages));
        }
        
        /// <summary>
        /// Waits a frame before storing history and another before marking Connected; in between,
        /// the handler is cleared and the retrieval event is queued.
        /// </summary>
        IEnumerator ConnectAfterDelay (List<ChatMessage> messages)
        {
            yield return 0;
            
            // Goes through the prevMessages setter, which reverses the received list in place.
            prevMessages = messages;
            chatHandler.ClearAllContent ();
            mEventProcessor.QueueEvent (chatHandler.OnPreviousMessagesRetrieved);
            
            yield return 0;
            currentStatus = ChatProviderStatus.Connected;
            
            // Only guild channels announce a join, and not after a pause or a recovery; the user
            // name is the format argument for the localized text.
            if (onGuildChannel && !supressJoinedMessage)
            {
                string msge = LocalizationHelper.LocKey ("loc_chat_user_has_joined");
                var meta = new ChatMessageExtraData();
                meta.FormatArgs = ChatConfiguration.UserName;
                SystemSubmit(msge, meta);
            }
            supressJoinedMessage = false;
        }


        /// <summary>
        /// Messages are appended and forwarded from the event processor queue rather than inside
        /// the PubNub callback; each read of prevMessages trims the list to the cap.
        /// </summary>
        void HandleMessage (string channel, ChatMessage message)
        {
			mEventProcessor.QueueEvent (() => 
            {
                prevMessages.Add(message);
                chatHandler.OnMessageReceived (message);
            });
        }

        /// <summary>
        /// Any channel name not in the public list is treated as a guild channel and added to
        /// _guildChannels, so onGuildChannel becomes true for it.
        /// </summary>
        void HandleConnect (string channelId)
        {
            _currentChannel = FindChatChannelByPubnubName (channelId);
            
            if (_currentChannel == null)
            {
                var tmpchan = new ChatChannel (channelId, channelId);
                _guildChannels.Add(tmpchan);
                _currentChannel = tmpchan;
            }

            chatHandler.OnConnect (CurrentChannel);
            
            onGuildChannel = _guildChannels.Contains (CurrentChannel);



            // A recovery join reports recovery and marks Connected at once, without refetching
            // history or posting a joined message.
            if (connectionRecovery)
            {
                chatHandler.OnInternetConnectionErrorRecovery ();
                connectionRecovery = false;
                supressJoinedMessage = true;
                currentStatus = ChatProviderStatus.Connected;
            }
            else
            {
                // try fetch chat history | Error recovery will use it own version of the callback
                historyQueue.Enqueue (new HistoryRequestInfo ()
                {
                    channel = channelId,
                    onSuccess = (ch, msgs) => HandleHistoryReceived (ch, msgs), 
                    onError = (ch, error) => 
                    {
                        // A failed history fetch still completes the join, only without previous
                        // messages.
                        currentStatus = ChatProviderStatus.Connected;
                    }
                });

                ProcessNextHistoryRequest ();
            }
        }

        /// <summary>
        /// Takes the channel from the third comma-separated field of the unsubscribe result by
        /// stripping backslashes, double quotes and ']', so "chan"] becomes chan. It then removes
        /// every pending entry equal to it, releasing any waiting ConnectAfterDisconnect.
        /// </summary>
        private void HandleDisconnect (string result)
        {
            var resultList = result.Split (',');
            string channelAgainstRequest = resultList [2].Replace ("\\", string.Empty);
            channelAgainstRequest = channelAgainstRequest.Replace ("\"", string.Empty);
            channelAgainstRequest = channelAgainstRequest.Replace ("]", string.Empty);
            _pendingDisconnects.RemoveAll(s => s == channelAgainstRequest);
        }

        /// <summary>
        /// Public channels are searched before guild channels, so a name in both lists resolves to
        /// the public one.
        /// </summary>
        private ChatChannel FindChatChannelByPubnubName (string pubnubChannelName)
        {
            ChatChannel _tmpChannel = null;
            
            _tmpChannel = FindChatChannelInList (pubnubChannelName, _publicChannels);
            if (_tmpChannel == null)
            {
                _tmpChannel = FindChatChannelInList (pubnubChannelName, _guildChannels);
            }
            
            return _tmpChannel;
        }

        private ChatChannel FindChatChannelInList (string pubnubChannelName, List<ChatChannel> chatChannelsList)
        {
            for (int i = 0; i < chatChannelsList.Count; i++)
            {
                if (chatChannelsList [i].pubNubChannelName.Equals (pubnubChannelName))
                {
                    return chatChannelsList [i];
                }
            }
            
            return null;
        }

        private void HandlePublishError (string channel, PubnubClientError error)
        {
        }

        /// <summary>
        /// A failed subscribe leaves the status Disconnected, which the recovery coroutine retries
        /// every five seconds while not paused.
        /// </summary>
        private void HandleSubscribeError (string channel, PubnubClientError error)
        {
            currentStatus = ChatProviderStatus.Disconnected;
            chatHandler.OnConnectionError ();
        }

        private void HandlePublishMessage (string channel, bool success)
        {   
        }

        #region History
        
        /// <summary>
        /// Keeps at most one history request in flight; both completion callbacks clear the busy
        /// flag and start the next queued request.
        /// </summary>
        void ProcessNextHistoryRequest ()
        {
            if (historyQueueBusy || historyQueue.Count == 0)
                return;
            
            historyQueueBusy = true;
            
            var req = historyQueue.Dequeue ();

			PubnubManager.History<ChatMessage> (req.channel, MAX_RETRIEVE_LIST_ELEMENTS, (ch, msgs) =>
            {
                if (req.onSuccess != null)
                {
                    req.onSuccess (ch, msgs);
                }
                historyQueueBusy = false;
                ProcessNextHistoryRequest ();
            }, (ch, err) =>
            {
                if (req.onError != null)
                {
                    req.onError (ch, err);
                }
                historyQueueBusy = false;
                ProcessNextHistoryRequest ();
            });
        }
        #endregion
        #region FLOOD_CONTROLL
        
        int _submissionsInTimeFrame;
        int _floodFaultCounter;
        bool _floodControlActivated;
        /// <summary>
        /// Every assignment, including one that repeats the current value, is passed on to the
        /// handler's flood-protection notification.
        /// </summary>
        bool FloodControlActivated 
        { 
            get
            {
                return _floodControlActivated;
            }
            set
            {
                _floodControlActivated = value;
                chatHandler.ActivateFloodProtection (_floodControlActivated);
            }
        }
        
        /// <summary>
        /// Sliding window: each submission adds one and schedules its own removal after
        /// FloodTimeFrameLimit seconds, and a limit of 0 disables the check. With a limit of 3 and
        /// a window of 10, the third submission within ten seconds activates flood control.
        /// </summary>
        void RegisterMessageSubmission ()
        {
            _submissionsInTimeFrame++;
            if (chatConfiguration.FloodMsgeLimit != 0 && _submissionsInTimeFrame >= chatConfiguration.FloodMsgeLimit)
            {
                ActivateFloodControl ();
            }
            StartCoroutine (UnregisterMessageSubmission ());
        }

        IEnumerator UnregisterMessageSubmission ()
        {
            yield return new WaitForSeconds (chatConfiguration.FloodTimeFrameLimit);
            // Clamped at zero so the count cannot go negative.
            _submissionsInTimeFrame = Mathf.Max (--_submissionsInTimeFrame, 0);
        }

        /// <summary>
        /// The penalty grows with each activation because _floodFaultCounter only increases: with
        /// FloodPenaltyTime 5, the first lasts 5 seconds and the second 10. If the window count is
        /// still at the limit when a penalty ends, the next submission activates it again.
        /// </summary>
        protected void ActivateFloodControl ()
        {
            FloodControlActivated = true;
            _floodFaultCounter++;
            StartCoroutine (DeactivateFloodControl ());
        }
        
        IEnumerator DeactivateFloodControl ()
        {
            yield return new WaitForSeconds (chatConfiguration.FloodPenaltyTime * _floodFaultCounter);
            FloodControlActivated = false;
        }
        #endregion
        #region IChatEventHandler
        
        /// <summary>
        /// Adds the EventProcessor component to this GameObject once and reuses it afterwards.
        /// </summary>
        private void InitEventProcessor (bool clearQueue = false)
        {
            if (mEventProcessor == null)
            {
                mEventProcessor = transform.gameObject.AddComponent<EventProcessor> ();
            }
            if (clearQueue)
            {
                mEventProcessor.ClearQueuedEvent ();
            }
        }

        public void SubscribeChatMessageListController (ChatMessageListSubscriber cmlc)
        {
            chatHandler.SubscribeChatMessageListController (cmlc);
            // A subscriber added after the join completes processes the already retrieved messages
            // at once instead of waiting for the next retrieval event.
            if (currentStatus == ChatProviderStatus.Connected)
            {
                cmlc.ProcessRetrievedMessages ();
            }
        }

        public void UnsubscribeChatMessageListController (ChatMessageListSubscriber cmlc)
        {
            chatHandler.UnsubscribeChatMessageListController (cmlc);
        }
        
        public void SubscribeChatConnectionController (ChatConnectionSubscriber ccs)
        {
            chatHandler.SubscribeChatConnectionController (ccs);
        }
        
        public void UnsubscribeChatConnectionController (ChatConnectionSubscriber ccs)
        {
            chatHandler.UnsubscribeChatConnectionController (ccs);
        }

        public void SubscribeChatConnectionErrorController (ChatConnectionSubscriber ccs)
        {
            chatHandler.SubscribeChatConnectionErrorController (ccs);    
        }
        
        public void UnsubscribeChatConnectionErrorController (ChatConnectionSubscriber ccs)
        {
            chatHandler.UnsubscribeChatConnectionErrorController (ccs);    
        }
        
        public void SubscribeFloodProtectionController (ChatFloodControlSubscriber cfcs)
        {
            chatHandler.SubscribeFloodProtectionController (cfcs);
        }
        
        public void UnsubscribeFloodProtectionController (ChatFloodControlSubscriber cfcs)
        {
            chatHandler.UnsubscribeFloodProtectionController (cfcs);
        }

        public bool IsUninitialized ()
        {
            return CurrentStatus == ChatProviderStatus.Uninitialized;
        }
        
        public bool IsUserConnected ()
        {
            return CurrentStatus == ChatProviderStatus.Connected;
        }

        #endregion
        #region Connection Recovery

        /// <summary>
        /// Cycles through three waits: idle while uninitialized or paused, a reachability check
        /// every second while connected or connecting, and a reconnect attempt every five seconds
        /// while disconnected. Each inner loop exits when the status or pause flag changes, and the
        /// outer loop then enters the matching one.
        /// </summary>
        IEnumerator CheckChatConnectionCR()
        {
            while(true)
            {
                while (currentStatus == ChatProviderStatus.Uninitialized || _isPaused)
                {
                    yield return new WaitForSeconds(1.0f);
                }

                while ((currentStatus == ChatProviderStatus.Connected 
                        || currentStatus == ChatProviderStatus.Connecting)
                       && !_isPaused)
                {
                    CheckChatConnection();
                    yield return new WaitForSeconds(1.0f);
                }

                while (currentStatus == ChatProviderStatus.Disconnected && !_isPaused)
                {
                    ConnectToChannel(lastConnectionUrl, null, true);
                    yield return new WaitForSeconds(5.0f);
                }
            }
        }

        /// <summary>
        /// Acts only when reachability differs from the last check. Losing it marks Disconnected
        /// and flags recovery, so the coroutine's next reconnect is handled as a recovery join;
        /// regaining it only records the new state.
        /// </summary>
        private void CheckChatConnection()
        {
           bool connected = ConnectionTester.InternetConnectionAvailable();

           if (connected == lastStatusIsConnected)
               return;

           if (!connected)
           {
               currentStatus = ChatProviderStatus.Disconnected;
               connectionRecovery = true;
               chatHandler.OnInternetConnectionError();
           }

            lastStatusIsConnected = connected;


        }

        #endregion
    }
}
