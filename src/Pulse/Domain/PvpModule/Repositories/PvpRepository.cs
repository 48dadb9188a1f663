/*
 * Runs the client side of a PvP match: HTTP requests through the server communication service
 * start, cancel, play and forfeit a battle, and a data stream subscription on the channel named in
 * the start reply delivers the server's match events. Start posts the start request, and its reply
 * makes DoMatch subscribe to that channel. Each stream message then goes through
 * ProcessPvpResponse, which waits while a request is in flight, restarts the timeout timer and
 * dispatches by event name to a Process method. Most of those methods drop sessions whose turn is
 * out of order, move pvpState forward and notify the registered IPvpEventHandler on the main
 * thread. SetPvpEventHandler must be called before Start, while the tier getters only read tier
 * rows from master data.
 */
#region

using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.DataStreamModule.Responses;
using BridaFen.Pulse.Domain.DataStreamModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Factories;
using BridaFen.Pulse.Domain.Services;
using BridaFen.ThreadExecutionModule;
using BridaFen.TimeModule;

#endregion

namespace BridaFen.Pulse.Domain.PvpModule.Repositories
{
    using Chat = BridaFen.Chat.Domain.Models;

    public class PvpRepository : IPvpRepository
    {
        private IPvpFactory _pvpFactory;
        private IServerCommunicationService _serverCommunicationService;
        private IPvpRequestFactory _pvpRequestFactory;
        private IDataModelService _dataModelService;
        private IDataStreamService _dataStreamService;
        private IGamerService _gamerService;
        private IErrorReporterService _errorReporterService;

        protected ITimerFactory _timerFactory;
        /// <summary>
        /// One timer, created in the constructor and reused across matches, measures the time since
        /// the match started or since the last stream message, and Tick compares it against the PvP
        /// timeout.
        /// </summary>
        protected ITimer _currentTimer;
        protected IThreadExecutionService _threadExecutionService;

        /// <summary>
        /// Maps each stream event name to its handler; ProcessPvpResponse looks names up with the
        /// indexer, so an event name missing here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Action<IPvpMessage>> eventHandlerDictionary;

        /// <summary>
        /// Set from event names by UpdatePvpStateWithPvpEvent and directly by DoMatch, the
        /// connection-ready reply and Forfeit; read by TimeoutEnabled, ProcessConnectionEvent and
        /// ProcessEndGame.
        /// </summary>
        private PvpConstants.PvpState pvpState = PvpConstants.PvpState.DISCONNECTED;
        /// <summary>
        /// Set by Start from the int battle type; TimeoutEnabled uses it to keep the timer off
        /// while a direct match is still connecting.
        /// </summary>
        private BattleConstants.BattleType currentPvpType = BattleConstants.BattleType.NONE;

        /// <summary>
        /// Non-null only between DoMatch and the next CloseDataStreamSession; ProcessPvpResponse
        /// does not check it, since it only runs for a live subscription.
        /// </summary>
        private DataStreamTracker dataStreamTracker;
        private IPvpEventHandler pvpEventHandler;

        /// <summary>
        /// True from the moment a request is sent until its success or error wrapper runs; it is a
        /// single flag, not a count, so with two requests in flight the first reply clears it.
        /// </summary>
        private bool processingRequest;

        #region EventDelegates

        /// <summary>
        /// Raised on the main thread with the emotion id; stream-delivered emotions pass false as
        /// the second argument.
        /// </summary>
        public event Action<long, bool> OnEmotionReceived;

        #endregion

        #region Publics

        /// <summary>
        ///     Initializes a new instance of the <see cref="PvpRepository" /> class.
        /// </summary>
        /// <param name="pvpFactory">Pvp factory.</param>
        /// <param name="serverCommunicationService">Server communication service.</param>
        /// <param name="pvpRequestFactory">Pvp request factory.</param>
        /// <param name="dataModelService">Data model service.</param>
        /// <param name="dataStreamService">Data stream service.</param>
        /// <param name="timerFactory">Timer factory.</param>
        /// <param name="gamerService">Gamer service.</param>
        /// <param name="threadExecutionService">Thread Execution service.</param>
        /// <param name="errorReporterService">Error reporter service.</param>
        /// <exception cref="T:System.ArgumentNullException"></exception>
        public PvpRepository(IPvpFactory pvpFactory, IServerCommunicationService serverCommunicationService,
            IPvpRequestFactory pvpRequestFactory, IDataModelService dataModelService,
            IDataStreamService dataStreamService, ITimerFactory timerFactory,
            IGamerService gamerService, IThreadExecutionService threadExecutionService,
            IErrorReporterService errorReporterService)
        {
            // Each check passes its whole text, such as "pvpFactory == null", as the paramName of
            // ArgumentNullException.
            if (pvpFactory == null)
            {
                throw new ArgumentNullException("pvpFactory == null");
            }

            if (serverCommunicationService == null)
            {
                throw new ArgumentNullException("serverCommunicationService == null");
            }

            if (pvpRequestFactory == null)
            {
                throw new ArgumentNullException("pvpRequestFactory == null");
            }

            if (dataModelService == null)
            {
                throw new ArgumentNullException("dataModelService == null");
            }

            if (dataStreamService == null)
            {
                throw new ArgumentNullException("dataStreamService == null");
            }

            if (timerFactory == null)
            {
                throw new ArgumentNullException("timerFactory == null");
            }

            if (gamerService == null)
            {
                throw new ArgumentNullException("gamerService == null");
            }

            if (threadExecutionService == null)
            {
                throw new ArgumentNullException("threadExecutionService == null");
            }

            if (errorReporterService == null)
            {
                throw new ArgumentNullException("errorReporterService == null");
            }

            _pvpFactory = pvpFactory;
            _serverCommunicationService = serverCommunicationService;
            _pvpRequestFactory = pvpRequestFactory;
            _dataModelService = dataModelService;
            _dataStreamService = dataStreamService;
            _timerFactory = timerFactory;
            _gamerService = gamerService;
            _threadExecutionService = threadExecutionService;
            _errorReporterService = errorReporterService;

            // "round-result" and "next-skirmish" share ProcessAction with "action"; they still end
            // in different states because ProcessAction updates the state from the message's own
            // event name.
            eventHandlerDictionary = new Dictionary<string, Action<IPvpMessage>>
            {
                {"connection", ProcessConnectionEvent},
                {"canceled", ProcessCanceledEvent},
                {"game-ready", ProcessGameReadyEvent},
                {"mulligan", ProcessStartSkirmish},
                {"mulliganed", ProcessMulligan},
                {"round-ready", ProcessRoundReady},
                {"action", ProcessAction},
                {"round-result", ProcessAction},
                {"next-skirmish", ProcessAction},
                {"end-game", ProcessEndGame},
                {"abandon-game", ProcessAbandon},
                {"emotion", ProcessEmotion}
            };

            // Starts below any real turn so the first session passes the turn check in
            // SetCurrentPvpSession.
            CurrentTurn = PvpConstants.NOT_INITIALIZED_TURN_INDEX;

            //Timer Initialization
            SetupTimerHandler();
        }
        
        #region Setters e Getters

        /// <summary>
        ///     Return the Current Pvp Session
        /// </summary>
        /// <returns>Pvp Session</returns>
        private IPvpSession CurrentPvpSession { get; set; }

        /// <summary>
        /// Highest turn accepted so far, compared by SetCurrentPvpSession to reject stale or
        /// repeated sessions.
        /// </summary>
        private int CurrentTurn { get; set; }

        public IPvpEventHandler PvpEventHandler
        {
            get { return pvpEventHandler; }
        }

        #endregion

        #endregion

        #region Timeout

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the timeout is on for every non-direct match and,
        /// for PVP_DIRECT, only once pvpState has moved past DISCONNECTED, CONNECTING and
        /// CONNECTED. For example, a direct match in CONNECTED gives false, and the same match in
        /// GAME_READY gives true.
        /// </summary>
        private bool TimeoutEnabled =>
            currentPvpType != BattleConstants.BattleType.PVP_DIRECT
            || pvpState != PvpConstants.PvpState.DISCONNECTED && pvpState != PvpConstants.PvpState.CONNECTED
            && pvpState != PvpConstants.PvpState.CONNECTING;

        /// <summary>
        /// The timer starts disabled, and its duration is the largest float so that the limit this
        /// class applies is the TIMEOUT_PVP_SECONDS check in Tick.
        /// </summary>
        void SetupTimerHandler()
        {
            _currentTimer = _timerFactory.Create();
            _currentTimer.Reset(false);
            _currentTimer.duration = float.MaxValue;
            _currentTimer.Ticked += Tick;
        }

        /// <summary>
        /// Either call can only enable the timer when TimeoutEnabled allows it, so passing true
        /// during a direct match's connection phase still leaves it off.
        /// </summary>
        private void SetTimeoutTimerState(bool state)
        {
            if (_currentTimer != null)
            {
                _currentTimer.enabled = state && TimeoutEnabled;
            }
        }

        private void ResetTimer(bool stateAfterReset)
        {
            if (_currentTimer != null)
            {
                _currentTimer.Reset(stateAfterReset && TimeoutEnabled);
            }
        }

        /// <summary>
        /// Runs on every timer tick; once totalTime reaches TIMEOUT_PVP_SECONDS the match is
        /// treated as timed out.
        /// </summary>
        private void Tick(float deltaTime)
        {
            if (_currentTimer.totalTime >= PvpConstants.TIMEOUT_PVP_SECONDS)
            {
                OnTimeout();
            }
        }

        /// <summary>
        /// Unlike ProcessTimeout, this path calls the handler directly from the timer's tick and
        /// leaves pvpState unchanged. The closing ResetTimer(false) stops further timeouts until
        /// the next reset with true.
        /// </summary>
        private void OnTimeout()
        {
            // Destroy data stream channel to stop receiving messages.
            CloseDataStreamSession();
            pvpEventHandler.OnTimeout();
            ResetTimer(false);
        }

        #endregion

        #region PvpHelperMethods

        private void CloseDataStreamSession()
        {
            // The timer is disabled first, so no timeout can fire for a match whose stream is
            // gone.
            SetTimeoutTimerState(false);
            if (dataStreamTracker != null)
            {
                // The destroy runs later on the main thread, but the delegate is already bound to
                // this tracker instance, so nulling the field right away does not affect it; a
                // later call with the field null does nothing more than disable the timer again.
                _threadExecutionService.ExecuteOnMainThread(dataStreamTracker.Destroy);
            }

            dataStreamTracker = null;
        }

        /// <summary>
        /// Success callback for the start request: subscribes to the battle channel, and any stream
        /// subscription error is turned into a timeout on the main thread.
        /// </summary>
        private void ProcessPvpStart(PvpStartResponse response)
        {
            // Stream subscription errors are reported to the handler as a timeout.
            DoMatch(response, ProcessPvpResponse,
                (message, statusCode) => _threadExecutionService.ExecuteOnMainThread(ProcessTimeout));
        }

        /// <summary>
        /// Stream messages arrive here through the subscription from DoMatch. The loop holds each
        /// message until any outstanding HTTP request's callback clears processingRequest, so a
        /// request's reply is handled before later stream events. This blocks the calling thread
        /// with repeated sleeps of WAIT_FOR_REQUEST_TIME.
        /// </summary>
        private void ProcessPvpResponse(IPvpMessage pvpMessage)
        {
            while (processingRequest)
            {
                System.Threading.Thread.Sleep(PvpConstants.WAIT_FOR_REQUEST_TIME);
            }

            _threadExecutionService.ExecuteOnMainThread(() =>
                _errorReporterService.ReportMessage("[PvpRepository] ProcessPvpResponse :: PvpMessage Event Type: " +
                                                    pvpMessage.Event));

            // Every received message restarts the timeout window, enabled only if TimeoutEnabled
            // allows it.
            ResetTimer(true);
            eventHandlerDictionary[pvpMessage.Event].Invoke(pvpMessage);
        }

        #region PvPFlow

        /// <summary>
        /// Acts only on the first connection event of a match; pvpState is DISCONNECTED only after
        /// DoMatch or a cancel, so repeats are ignored. The state goes to CONNECTING now and to
        /// CONNECTED when the connection-ready request succeeds.
        /// </summary>
        private void ProcessConnectionEvent(IPvpMessage pvpMessage)
        {
            if (pvpState != PvpConstants.PvpState.DISCONNECTED)
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            // pvpEventHandler.OnError is read here, so the handler registered at this moment
            // receives any error for this request.
            ConnectionReady<BaseResponse>(ProcessConenctionReadyResponse, pvpEventHandler.OnError);
        }

        private void ProcessConenctionReadyResponse(BaseResponse response)
        {
            UpdatePvpStateWithState(PvpConstants.PvpState.CONNECTED);
        }

        /// <summary>
        /// A cancel ends the subscription and returns the state to DISCONNECTED before the handler
        /// is told.
        /// </summary>
        private void ProcessCanceledEvent(IPvpMessage pvpMessage)
        {
            // Destroy data stream channel to stop receiving messages:
            CloseDataStreamSession();

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);

            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnMatchingCancel(); });
        }

        /// <summary>
        /// This and the next three handlers share one pattern: read the session, drop it if its
        /// turn is stale, update pvpState from the event name, and notify the handler on the main
        /// thread. Dropped messages change neither the state nor the handler.
        /// </summary>
        private void ProcessGameReadyEvent(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSession>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnMatchingSuccess(pvpResult); });
        }

        private void ProcessStartSkirmish(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSession>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnStartSkirmishSuccess(pvpResult); });
        }

        private void ProcessMulligan(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSession>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnMulliganSuccess(pvpResult); });
        }

        private void ProcessRoundReady(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSession>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnRoundReadySuccess(pvpResult); });
        }

        /// <summary>
        /// Reads the longer session type used by action, round-result and next-skirmish, and
        /// reports all three through OnSelectCardSuccess.
        /// </summary>
        private void ProcessAction(IPvpMessage pvpMessage)
        {
            PvpBattleSessionLong pvpResult = pvpMessage.GetResult<PvpBattleSessionLong>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnSelectCardSuccess(pvpResult); });
        }

        /// <summary>
        /// Emotions bypass the turn check and leave pvpState unchanged.
        /// </summary>
        private void ProcessEmotion(IPvpMessage pvpMessage)
        {
            PvpEmotion pvpEmotion = pvpMessage.GetResult<PvpEmotion>();
            _threadExecutionService.ExecuteOnMainThread(() => { OnEmotionReceived?.Invoke(pvpEmotion.Id, false); });
        }

        /// <summary>
        /// pvpSession must not be null, since its Turn is read at once. A session counts as stale
        /// when its turn is not INITIAL_TURN_INDEX and is not above CurrentTurn.
        /// </summary>
        public bool SetCurrentPvpSession(IPvpSession pvpSession)
        {
            // With CurrentTurn 4, a session with turn 4 or 3 is rejected, turn 5 is accepted, and
            // a session with INITIAL_TURN_INDEX is always accepted, which lets a new match start
            // over after a previous one reached higher turns.
            bool isAnOutdatedSession = !pvpSession.Turn.Equals(PvpConstants.INITIAL_TURN_INDEX) &&
                                       pvpSession.Turn <= CurrentTurn;
            if (isAnOutdatedSession)
            {
                string breadcrumbMessage =
                    "[PvpRepository] Received an out-of-order PvpSession. " + "Current Turn: " + CurrentTurn +
                    ". Received Turn: " + pvpSession.Turn;
                string exceptionGenericMessage = "[PvpRepository] Received an out-of-order PvpSession";
                // Both the breadcrumb and the handled exception are reported on the main thread;
                // the caller only sees the false result.
                _threadExecutionService.ExecuteOnMainThread(() =>
                {
                    _errorReporterService.ReportMessage(breadcrumbMessage);
                    _errorReporterService.ReportHandledException(new IndexOutOfRangeException(exceptionGenericMessage));
                });

                return false;
            }

            // CurrentPvpSession and CurrentTurn are only updated for sessions that pass the check.
            CurrentPvpSession = pvpSession;
            CurrentTurn = pvpSession.Turn;
            return true;
        }

        /// <summary>
        /// Chooses how to report the end from the state left by the previous event, then always
        /// closes the stream and tries the guild chat broadcast.
        /// </summary>
        private void ProcessEndGame(IPvpMessage pvpMessage)
        {
            PvpBattleSessionLong pvpResult = pvpMessage.GetResult<PvpBattleSessionLong>();

            switch (pvpState)
            {
                // UNIT_CHOSEN means the last event was "action". If that action used the player's
                // last card, the result goes out through ProcessAction (OnSelectCardSuccess), with
                // the state set to BATTLE_END from the "end-game" name; otherwise it goes out
                // through OnEndGame.
                case PvpConstants.PvpState.UNIT_CHOSEN:
                    if (IsPlayingLastCardInHand(pvpResult))
                    {
                        ProcessAction(pvpMessage);
                    }
                    else
                    {
                        ProcessForcedEndGame(pvpMessage);
                    }

                    break;
                
                // WAITING_FOR_FORFEIT is set by Forfeit, so an end after a local forfeit is routed
                // through ProcessForfeit.
                case PvpConstants.PvpState.WAITING_FOR_FORFEIT:
                    ProcessForfeit(pvpMessage);
                    break;
                default:
                    ProcessForcedEndGame(pvpMessage);
                    break;
            }
            
            // In the branches that already closed the stream, this second call finds the tracker
            // null and only disables the timer again.
            CloseDataStreamSession();
            BroadcastEndGameToChat(pvpResult);
        }

        /// <summary>
        /// Posts the end-game chat message only when the match was PVP_DIRECT, the current gamer
        /// won, the gamer has a non-empty guild name and the opponent's stats carry that same guild
        /// name; any failed condition returns without sending.
        /// </summary>
        private void BroadcastEndGameToChat(PvpBattleSessionLong pvpResult)
        {
            if (pvpResult.PvpSession.BattleTypeEnum != BattleConstants.BattleType.PVP_DIRECT)
            {
                return;
            }

            IGamer gamer = _gamerService.GetCurrentGamer();
            
            // Only the winner should broadcast this message:
            if (!pvpResult.PvpEndResult.GetGamerWinResult(gamer.Id))
            {
                return;
            }

            // A gamer with no guild gets an empty name, which the next check treats as a reason to
            // stop.
            string playerGuildName = gamer.Guild == null ? string.Empty : gamer.Guild.Name;
            if (string.IsNullOrEmpty(playerGuildName))
            {
                return;
            }

            IPvpChannel enemyChannel = pvpResult.GetEnemyChannel(gamer.Id);
            if (playerGuildName != enemyChannel.Stats.GuildName)
            {
                return;
            }

            string msge = global::BridaFen.Chat.Infrastructure.LocalizationHelper.LocKey(PvpConstants.END_GAME_BROADCAST_LOC_KEY);
            
            // FormatArgs joins the winner's gamer tag and the opponent's nickname with a comma for
            // the localized text; NoSender is set as the string "true".
            var meta = new Chat.ChatMessageExtraData()
            {
                Color = PvpConstants.END_GAME_CHAT_BROADCAST_COLOR,
                NoSender = "true",
                FormatArgs = string.Format("{0},{1}", gamer.GamerTag, enemyChannel.Stats.Nickname)
            };

            _threadExecutionService.ExecuteOnMainThread(() => pvpEventHandler.SendChatMessage(msge, false, meta));
        }

        /// <summary>
        /// Reports the end through OnEndGame, unless the session's turn is stale, in which case
        /// nothing is reported.
        /// </summary>
        private void ProcessForcedEndGame(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSessionLong>();
            if (!SetCurrentPvpSession(pvpResult.PvpSession))
            {
                return;
            }

            UpdatePvpStateWithPvpEvent(pvpMessage.Event);

            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnEndGame(pvpResult); });
        }

        /// <summary>
        /// Abandon skips the turn check. Since "abandon-game" has no case in
        /// UpdatePvpStateWithPvpEvent, pvpState keeps its previous value.
        /// </summary>
        private void ProcessAbandon(IPvpMessage pvpMessage)
        {
            var pvpResult = pvpMessage.GetResult<PvpBattleSession>();
            CloseDataStreamSession();
            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            _threadExecutionService.ExecuteOnMainThread(() => { pvpEventHandler.OnAbandon(pvpResult); });
        }

        /// <summary>
        /// The stream is closed and the state set before ProcessForcedEndGame, so both happen even
        /// when that call drops the session as stale.
        /// </summary>
        private void ProcessForfeit(IPvpMessage pvpMessage)
        {
            CloseDataStreamSession();
            UpdatePvpStateWithPvpEvent(pvpMessage.Event);
            ProcessForcedEndGame(pvpMessage);
        }

        #endregion

        /// <summary>
        /// Reached from stream subscription errors, on the main thread; it moves the state to
        /// TIMEOUT before notifying.
        /// </summary>
        private void ProcessTimeout()
        {
            UpdatePvpStateWithPvpEvent("timeout");
            pvpEventHandler.OnTimeout();
        }

        /// <summary>
        /// Event names without a case here, such as "emotion" or "abandon-game", leave pvpState
        /// unchanged.
        /// </summary>
        private void UpdatePvpStateWithPvpEvent(string pvpEvent)
        {
            switch (pvpEvent)
            {
                case "connection":
                    pvpState = PvpConstants.PvpState.CONNECTING;
                    break;
                case "canceled":
                    pvpState = PvpConstants.PvpState.DISCONNECTED;
                    break;
                case "game-ready":
                    pvpState = PvpConstants.PvpState.GAME_READY;
                    break;
                case "mulligan":
                    pvpState = PvpConstants.PvpState.MULLIGAN_START;
                    break;
                case "mulliganed":
                    pvpState = PvpConstants.PvpState.MULLIGAN_END;
                    break;
                case "round-ready":
                    pvpState = PvpConstants.PvpState.ROUND_READY;
                    break;
                case "action":
                    pvpState = PvpConstants.PvpState.UNIT_CHOSEN;
                    break;
                case "round-result":
                    pvpState = PvpConstants.PvpState.ROUND_RESULT;
                    break;
                case "next-skirmish":
                    pvpState = PvpConstants.PvpState.NEXT_SKIRMISH;
                    break;
                case "end-game":
                    pvpState = PvpConstants.PvpState.BATTLE_END;
                    break;
                case "timeout":
                    pvpState = PvpConstants.PvpState.TIMEOUT;
                    break;
            }
        }

        private void UpdatePvpStateWithState(PvpConstants.PvpState newPvpState)
        {
            pvpState = newPvpState;
        }

        #endregion

        #region DataStreamCommunication

        /// <summary>
        ///     Do the initial matching for the battle and call the appropriated callbacks.
        ///     It connects to the data stream, request battle and join battle.
        /// </summary>
        private void DoMatch(IPvpStartResponse pvpStartResponse, Action<IPvpMessage> onCompleteSuccess,
            Action<string, int> errorHandler = null)
        {
            // Starting a match first closes any earlier subscription, so only one tracker is live,
            // and returns the state to DISCONNECTED so the first connection event is accepted.
            CloseDataStreamSession();
            UpdatePvpStateWithState(PvpConstants.PvpState.DISCONNECTED);
            // For a direct match the state was just set to DISCONNECTED, so the timer stays off;
            // for other types it starts counting now.
            ResetTimer(true);
            // Each message on the channel from the start reply goes through onCompleteSuccess, and
            // subscription errors go to errorHandler.
            dataStreamTracker = _dataStreamService.Subscribe<PvpMessage>(pvpStartResponse.PvpBattle.ChannelId,
                (channel, pvpMessage) => { onCompleteSuccess(pvpMessage); }, errorHandler);
        }

        /// <summary>
        /// Tells the server the client is connected by posting with no body; the request flag is
        /// set so stream events wait for the reply.
        /// </summary>
        private void ConnectionReady<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpConnectionReadyRequest connectionReadyRequest =
                new PvpConnectionReadyRequest();

            _serverCommunicationService.SupernovaPostRequest(
                connectionReadyRequest.Path,
                null,
                this.CreateSuccesCallback<T>(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        #endregion

        #region Getters

        public IPvpSession GetCurrentPvpSession()
        {
            return CurrentPvpSession;
        }

        public PvpConstants.PvpState GetCurrentPvpState()
        {
            return pvpState;
        }

        /// <summary>
        ///     Gives the pvp tier that match with the passed id.
        /// </summary>
        public IPvpTiers GetTierById(long tierId)
        {
            // Looks the tier up by id in master data.
            return _dataModelService.GetMasterDataModelEntryById<IPvpTiers>(tierId);
        }

        /// <summary>
        ///     Gives the last pvp tier.
        /// </summary>
        public IPvpTiers GetLastTier()
        {
            // Copies the tier rows, then keeps the one with the highest Id; for ids 1, 3 and 2 it
            // returns the tier with id 3.
            List<IPvpTiers> tierList = new List<IPvpTiers>(_dataModelService.GetDictionaryMasterDataModel<IPvpTiers>().Values);
            long lastTierId = long.MinValue;
            IPvpTiers lastTier = null;
            for (int i = 0; i < tierList.Count; ++i)
            {
                if (tierList[i].Id > lastTierId)
                {
                    lastTierId = tierList[i].Id;
                    lastTier = tierList[i];
                }
            }

            // Null when master data holds no tiers.
            return lastTier;
        }

        /// <summary>
        ///     Return true is the tier is the last on the tier list
        /// </summary>
        public bool IsLastTier(long tierId)
        {
            // GetLastTier must find at least one tier, since its Id is read without a null check.
            return GetLastTier().Id == tierId;
        }

        /// <summary>
        ///     Gives the tier List sorted by Id in descending order
        /// </summary>
        public List<IPvpTiers> GetSortedPvpTiers()
        {
            List<IPvpTiers> tierList =
                new List<IPvpTiers>(_dataModelService.GetDictionaryMasterDataModel<IPvpTiers>().Values);
            // i2 is compared to i1 to get descending order, so ids 1, 3, 2 become 3, 2, 1.
            tierList.Sort((i1, i2) => i2.Id.CompareTo(i1.Id));
            return tierList;
        }

        /// <summary>
        ///     Gives the tiers obtained by the gamer for the passed end result
        /// </summary>
        public List<IPvpObtainedTier> GetObtainedTiers(IPvpEndResult endResult, long gamerId)
        {
            // Win or loss and the gamer's result are looked up by gamerId, and the factory works
            // out the obtained tiers from them and all tier rows.
            List<IPvpTiers> tierList =
                new List<IPvpTiers>(_dataModelService.GetDictionaryMasterDataModel<IPvpTiers>().Values);
            bool win = endResult.GetGamerWinResult(gamerId);
            IPvpResultGamer resultGamer = endResult.GetPvpResultGamer(gamerId);
            return _pvpFactory.GetObtainedTiers(resultGamer, win, tierList);
        }

        /// <summary>
        ///     Gives the corresponded tier to the passed points configuration
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public IPvpTiers GetTierForPoints(int points)
        {
            IPvpTiers result = null;
            List<IPvpTiers> tierList =
                new List<IPvpTiers>(_dataModelService.GetDictionaryMasterDataModel<IPvpTiers>().Values);

            // Both bounds are inclusive: with a tier spanning StartLP 0 to EndLP 99, 99 matches it
            // and 100 does not. If ranges overlap, the first tier in the dictionary's order wins;
            // null means no tier covers the points.
            result = tierList.Find(tier => tier.StartLP <= points && tier.EndLP >= points);

            return result;
        }

        /// <summary>
        /// Used by ProcessEndGame to decide whether an end-game message right after an action still
        /// counts as that action.
        /// </summary>
        private bool IsPlayingLastCardInHand(IGamerBattleSessionLong pvpBattleSessionLong)
        {
            bool isPlayingLastCardInHand = false;
            string gamerId = _gamerService.GetCurrentGamer().Id.ToString();
            // Battle teams are keyed by the gamer id as a string; with no team for the current
            // gamer the result is false.
            if (pvpBattleSessionLong.BattleTeams.TryGetValue(gamerId, out IGamerBattleTeam gamerBattleTeam))
            {
                //Checks if the player is playing their last card in hand:
                //either all three slots are occupied or no cards are left in hand.
                int slotCount = gamerBattleTeam.UsedSlotsCount;
                int cardsInHand = gamerBattleTeam.AvailableHandCardsCount;
                // Three used slots or zero cards in hand count as the last card; for example, 2
                // slots with 1 card left gives false.
                isPlayingLastCardInHand = slotCount == 3 || cardsInHand == 0;
            }

            return isPlayingLastCardInHand;
        }

        #endregion

        #region Setters

        /// <summary>
        ///     This method should only be called once at the game startup. <see cref="IPvpEventHandler" />
        /// </summary>
        /// <param name="pvpEventHandler"></param>
        public void SetPvpEventHandler(IPvpEventHandler pvpEventHandler)
        {
            // Start throws when no handler is set, and the Process methods call it without null
            // checks.
            this.pvpEventHandler = pvpEventHandler;
        }
        
        /// <summary>
        ///     Cleans the IPvpEventHandler reference <see cref="IPvpEventHandler" />
        ///     This method must be called whenever this repository is not going to be used.
        /// </summary>
        public void ResetPvpEventHandler()
        {
            // Any stream message or timeout arriving after this would reach handlers that
            // dereference the null field.
            pvpEventHandler = null;
        }

        #endregion

        #region PvpNetwork

        /// <summary>
        ///     Request PVP Battle
        /// </summary>
        public void Start(int battleType, int seasonId, int deckId, string matchOption = null)
        {
            // MissingMemberException stops a match from starting when no handler is registered.
            if (pvpEventHandler == null)
            {
                throw new MissingMemberException("PvpRepository", "pvpEventHandler");
            }

            // Stored before the request so TimeoutEnabled already knows the battle type when
            // DoMatch resets the timer.
            currentPvpType = (BattleConstants.BattleType) battleType;

            // Every request method sets the flag before sending, and the wrapped callbacks clear
            // it, which releases ProcessPvpResponse.
            StartProcessingRequest();
            PvpStartRequest pvpStartRequest =
                _pvpRequestFactory.CreateStartRequest<PvpStartRequest>(battleType, seasonId, deckId, matchOption);

            // On success the start reply goes to ProcessPvpStart, which subscribes to the battle
            // channel; errors go to the handler's OnError.
            _serverCommunicationService.SupernovaPostRequest<PvpStartResponse>(
                pvpStartRequest.Path,
                pvpStartRequest,
                this.CreateSuccesCallback<PvpStartResponse>(ProcessPvpStart),
                CreateErrorCallback(pvpEventHandler.OnError));
        }

        /// <summary>
        ///     Request Pvp Refresh
        /// </summary>
        public virtual void Refresh<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            // Refresh is virtual and sends no body; only the path of the request object is used.
            PvpRefreshRequest pvpRefreshRequest = new PvpRefreshRequest();

            _serverCommunicationService.SupernovaPostRequest(
                pvpRefreshRequest.Path,
                null,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Cancel
        /// </summary>
        public void Cancel<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpCancelRequest pvpCancelRequest =
                new PvpCancelRequest();

            // A cancel does not change pvpState here; the state goes to DISCONNECTED when the
            // "canceled" stream event arrives.
            _serverCommunicationService.SupernovaPostRequest(
                pvpCancelRequest.Path,
                null,
                this.CreateSuccesCallback<T>(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Start Skirmish
        /// </summary>
        public void StartSkirmish<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpStartSkirmishRequest pvpStartSkirmishRequest =
                new PvpStartSkirmishRequest();

            _serverCommunicationService.SupernovaPostRequest(
                pvpStartSkirmishRequest.Path,
                null,
                this.CreateSuccesCallback<T>(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Mulligan
        /// </summary>
        public void Mulligan<T>(int[] discards, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpMulliganRequest pvpMulliganRequest =
                new PvpMulliganRequest(discards);

            // Unlike the body-less requests, the mulligan request object is sent as the body so
            // the discards reach the server.
            _serverCommunicationService.SupernovaPostRequest(
                pvpMulliganRequest.Path,
                pvpMulliganRequest,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Round Ready
        /// </summary>
        public void RoundReady<T>(int turn, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpRoundReadyRequest pvpRoundReadyRequest =
                new PvpRoundReadyRequest(turn);

            // The turn given here travels in the request body.
            _serverCommunicationService.SupernovaPostRequest(
                pvpRoundReadyRequest.Path,
                pvpRoundReadyRequest,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Select Card
        /// </summary>
        public void SelectCard<T>(int turn, int? selectedUnit, bool? useSkill, Action<T> onCompleteSuccess = null,
            Action<IErrors> onCompleteError = null) where T : BaseResponse, new()
        {
            StartProcessingRequest();

            // selectedUnit and useSkill are nullable, so either can be left out of the request.
            PvpSelectCardRequest pvpStartSkirmishRequest = new PvpSelectCardRequest(turn, selectedUnit, useSkill);

            _serverCommunicationService.SupernovaPostRequest(
                pvpStartSkirmishRequest.Path,
                pvpStartSkirmishRequest,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Forfeit
        /// </summary>
        public void Forfeit<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpForfeitRequest pvpForfeitRequest = new PvpForfeitRequest();

            _serverCommunicationService.SupernovaPostRequest(
                pvpForfeitRequest.Path,
                null,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));

            // Set straight after sending, without waiting for the reply, so an "end-game" event
            // that follows is handled as a forfeit.
            UpdatePvpStateWithState(PvpConstants.PvpState.WAITING_FOR_FORFEIT);
        }

        /// <summary>
        /// Request Pvp Send Emotion
        /// </summary>
        public void SendEmotion<T>(long emotionId, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            var pvpStartSkirmishRequest = new PvpEmotionRequest(emotionId);

            _serverCommunicationService.SupernovaPostRequest(
                pvpStartSkirmishRequest.Path,
                pvpStartSkirmishRequest,
                CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Opponent List
        /// </summary>
        public void GetOpponentList<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
            where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpOpponentListRequest pvpOpponentListRequest = new PvpOpponentListRequest();

            // Uses a GET that takes the whole request object instead of a path and body.
            _serverCommunicationService.SupernovaGetRequest(
                pvpOpponentListRequest,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        /// <summary>
        ///     Request Pvp Opponent Validate
        /// </summary>
        public void GetOpponentValidate<T>(string identifier, Action<T> onCompleteSuccess,
            Action<IErrors> onCompleteError) where T : BaseResponse, new()
        {
            StartProcessingRequest();

            PvpOpponentValidateRequest pvpOpponentValidateRequest = new PvpOpponentValidateRequest(identifier);

            _serverCommunicationService.SupernovaGetRequest(
                pvpOpponentValidateRequest,
                this.CreateSuccesCallback(onCompleteSuccess),
                CreateErrorCallback(onCompleteError));
        }

        private void StartProcessingRequest()
        {
            processingRequest = true;
        }

        private void StopProcessingRequest()
        {
            processingRequest = false;
        }

        /// <summary>
        /// Clears the request flag before calling onSuccess, so the flag is cleared even when no
        /// callback was given and stream processing can resume.
        /// </summary>
        private Action<T> CreateSuccesCallback<T>(Action<T> onSuccess) where T : BaseResponse, new()
        {
            return resp =>
            {
                StopProcessingRequest();
                onSuccess?.Invoke(resp);
            };
        }
        
        /// <summary>
        /// Clears the flag on failure too, so a failed request does not hold ProcessPvpResponse in
        /// its wait loop.
        /// </summary>
        private Action<IErrors> CreateErrorCallback(Action<IErrors> onError)
        {
            return error =>
            {
                StopProcessingRequest();
                onError?.Invoke(error);
            };
        }
        #endregion
    }
}
