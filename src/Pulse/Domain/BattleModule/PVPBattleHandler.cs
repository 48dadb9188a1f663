/*
 * Runs a player-versus-player battle through the PvP service: each battle action calls that
 * service, stores the caller's success callback in an inherited field, and passes a local success
 * handler that only logs or does nothing. Wave, opponent and end-of-battle values are read from
 * the current PvP session and state on each access, while the wave limit and background come from
 * constants. Stage-related calls such as loading, continuing, stopping and kickout have no effect
 * beyond, for LoadStage, a log line.
 */
#region Using Statements
using System;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
#endregion

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class PVPBattleHandler : BaseBattleHandler
    {
        IErrorReporterService _errorReporterService;
        IPvpService _pvpService;
        IGamerService _gamerService;
        ILocalizationService _localizationService;

        public PVPBattleHandler(IPvpService pvpService, IErrorReporterService errorReporterService,
            IGamerService gamerService, ILocalizationService localizationService)
        {
            _pvpService = pvpService;
            _errorReporterService = errorReporterService;
            _gamerService = gamerService;
            _localizationService = localizationService;
        }

        public override void SetDataObject(object dataObject)
        {
        }

        public override int TotalWaveCount => PvpConstants.MAX_WAVES;

        /// <summary>
        /// The session's skirmish number serves as the current wave, so IsLastWave is true once it
        /// reaches PvpConstants.MAX_WAVES.
        /// </summary>
        public override int CurrentWaveCount => _pvpService.GetCurrentPvpSession().Skirmish;

        public override bool IsFirstWave => CurrentWaveCount == 1;
        public override bool IsLastWave => CurrentWaveCount == TotalWaveCount;

        public override long BackgroundId
        {
            get
            {
                // Returns a fixed background for every PvP battle and logs it on each read.
                _errorReporterService.ReportMessage($"> PVPBattleHandler: BackgroundId {PvpConstants.BATTLE_BACKGROUND_ID}");
                return PvpConstants.BATTLE_BACKGROUND_ID;
            }
        }


        public override bool IsLiveMatch
        {
            get
            {
                // The enemy channel is found relative to the current gamer's id, so this and
                // OpponentName depend on the gamer service having a current gamer.
                long gamerId = _gamerService.GetCurrentGamer().Id;
                IPvpChannel enemyChannel = GetEnemyChannel(gamerId);
                return !enemyChannel.IsBot;
            }
        }

        public override string OpponentName
        {
            get
            {
                long gamerId = _gamerService.GetCurrentGamer().Id;
                IPvpChannel enemyChannel = GetEnemyChannel(gamerId);
                // When UseLocalizedName is set, the nickname is treated as a localization key and
                // translated; otherwise it is shown as stored.
                string opponentName = enemyChannel.UseLocalizedName
                    ? _localizationService.GetStringForKey(enemyChannel.Stats.Nickname)
                    : enemyChannel.Stats.Nickname;
                return opponentName;
            }
        }

        public override bool DidBattleEnd 
        { 
            get
            {
                var pvpState = _pvpService.GetCurrentPvpState();
                // Any PvP state other than NEXT_SKIRMISH counts as ended, so the battle continues
                // only while another skirmish is pending.
                var didBattleEnd = !pvpState.Equals(PvpConstants.PvpState.NEXT_SKIRMISH);
                _errorReporterService.ReportMessage($"> PVPBattleHandler: DidBattleEnd {didBattleEnd}");
                return didBattleEnd;
            } 
        }

        public override void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnStartBattleSuccessCallback = successCallback;
            // The success handler passed here only logs; the stored start callback is not invoked
            // by this class.
            _pvpService.StartSkirmish<BaseResponse>(OnStartSkirmishRequestSuccess, onErrorCallback);
        }

        public override IPvpChannel GetEnemyChannel(long playerID)
        {
            return _pvpService.GetCurrentPvpSession().GetEnemyChannel(playerID);
        }

        void OnStartSkirmishRequestSuccess(BaseResponse baseResponse)
        {
            _errorReporterService.ReportMessage($"> PVPBattleHandler: OnStartSkirmish success ");
        }

        public override void SendPlayerSelection(int id, bool state, int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            // Zero and false are sent as null: for example id 0 with state false sends two nulls,
            // while id 7 with state true sends 7 and true.
            int? cardId = (id != 0) ? id : (int?)null;
            bool? isShaker = (state != false) ? state : (bool?)null;

            OnSelectCardCallback = successCallback;
            
            // Unlike the PvE handler, the turn number is forwarded with the selection.
            _pvpService.SelectCard<BaseResponse>(turn, cardId, isShaker, OnSelectCardRequestSuccess, onErrorCallback);
        }

        void OnSelectCardRequestSuccess(BaseResponse baseResponse)
        {
            // do nothing!
        }

        public override void ReceiveOpponentSelection(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // do nothing!
        }

        public override void BattleComplete(Action successCallback, Action<IErrors> onErrorCallback)
        {
           // do nothing!
        }

        public override void GotoPostBattleScene()
        {
           // do nothing!
        }


        /// <summary>
        /// Hand updates need no request in PvP; neither callback is invoked.
        /// </summary>
        public override void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // do nothing!
        }

        public override void DoMulligan(int[] discards, Action<object> successCallback,
              Action<IErrors> onErrorCallback)
        {
            OnMulliganSuccessCallback = successCallback;
            // The stored mulligan callback is not called by the request's success handler, which
            // is empty.
            _pvpService.Mulligan<BaseResponse>(discards, OnMulliganRequestSuccess, onErrorCallback);
        }

        void OnMulliganRequestSuccess(BaseResponse baseResponse)
        {
            // do nothing!
        }

        public override void SetRoundReady(int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnRoundReadyCallback = successCallback;
            // Unlike PvE, readiness is sent to the server with the turn number instead of being
            // confirmed locally.
            _pvpService.RoundReady<BaseResponse>(turn, OnRoundReadyRequestSuccess, onErrorCallback);
        }

        void OnRoundReadyRequestSuccess(BaseResponse baseResponse)
        {
            // do nothing!
        }

        public override void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // Completion and refresh need no request here; success fires at once with default(T).
            successCallback?.Invoke(default(T));
        }

        public override void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            successCallback?.Invoke(default(T));
        }

        public override void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // Only the state refresh reaches the PvP service, which receives both callbacks
            // unchanged.
            _pvpService.Refresh(successCallback, onErrorCallback);
        }

        public override void RetreatBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // The forfeit callback wraps the caller's success callback and passes default(T),
            // discarding whatever argument it is given; it is set before the Forfeit request goes
            // out.
            OnForfeitCallback = (_) =>
            {
                successCallback?.Invoke(default);
            };

            _pvpService.Forfeit<BaseResponse>(OnForfeitRequestSuccess, onErrorCallback);
        }

        void OnForfeitRequestSuccess(BaseResponse baseResponse)
        {
            // do nothing!
        }

        public override void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding,
            int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // Only logs the stage id; no stage is loaded and neither callback is invoked.
            _errorReporterService.ReportMessage($"> PVPBattleHandler: LoadStage {stageId}");
        }

        public override void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            
        }

        public override void StopBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
        }

        public override void KickoutBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
        }
    }
}
