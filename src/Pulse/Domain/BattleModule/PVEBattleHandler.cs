/*
 * Runs a player-versus-environment battle against the server: battle start, card selection,
 * mulligan and hand updates are posted through the server communication service, while stage
 * lifecycle calls such as load, complete, refresh, retreat and kickout are passed to the stage
 * service. Wave counts, background and end state are read on each access from the gamer's current
 * stage, so they follow whatever that service reports at the time. Construction has a side effect,
 * resetting the world map to the current stage. StartBattle, SendPlayerSelection and DoMulligan
 * store the caller's success callback in an inherited field before posting and hand the response
 * to an inherited success method.
 */
#region Using Statements
using System;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.App.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
#endregion

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class PVEBattleHandler : BaseBattleHandler
    {
        IServerCommunicationService _serverCommunicationService;
        IPurchaseService _purchaseService;
        IStageService _stageService;
        IGamerService _gamerService;
        IStageInfoService _stageInfoService;
        IWorldMapService _worldMapService;
        IErrorReporterService _errorReporterService;

        public PVEBattleHandler(IServerCommunicationService serverCommunicationService, IPurchaseService purchaseService,
            IStageService stageService, IGamerService gamerService, IStageInfoService stageInfoService,
            IWorldMapService worldMapService, IErrorReporterService errorReporterService)
        {
            _serverCommunicationService = serverCommunicationService;
            _purchaseService = purchaseService;
            _stageService = stageService;
            _gamerService = gamerService;
            _stageInfoService = stageInfoService;
            _worldMapService = worldMapService;
            _errorReporterService = errorReporterService;

            // Called from the constructor, so every handler instance resets the world map as soon
            // as it is built, before any battle call.
            PrepareBattle();
        }

        /// <summary>
        /// Queries the gamer service on each access; the getters below copy it into a local so one
        /// evaluation sees a single stage object.
        /// </summary>
        IGamerCurrentStage CurrentStage => _gamerService.GetCurrentStage();

        private void PrepareBattle()
        {
            _errorReporterService.ReportMessage($"> PVEBattleHandler: PrepareBattle ");
            _worldMapService.ResetToCurrentStage();
        }

        public override int TotalWaveCount
        {
            get
            {
                IGamerCurrentStage currentStage = CurrentStage;
                // Stage info is looked up by the stage id together with its difficulty, and the
                // wave count comes from that info.
                IStageInfo stageInfo = _stageService.GetStageInfo(currentStage.StageId, currentStage.Difficulty);

                return _stageInfoService.GetWaveCount(stageInfo);
            }
        }

        /// <summary>
        /// Wave 1 is the first wave; when there is no current stage CurrentWaveCount is -1, so
        /// IsFirstWave is false.
        /// </summary>
        public override bool IsFirstWave => CurrentWaveCount == 1;
        public override bool IsLastWave => CurrentWaveCount == TotalWaveCount;

        public override int CurrentWaveCount
        {
            get
            {
                IGamerCurrentStage currentStage = CurrentStage;
                if (currentStage != null)
                {
                    return currentStage.Wave;
                }

                // Returns -1 rather than throwing when the gamer has no current stage.
                return -1;
            }
        }

        public override long BackgroundId
        {
            get
            {
                IRegion region = CurrentStage.RegionModel;
                // Falls back to 0 when the current stage has no region model.
                long regionId = 0;
                if (region != null)
                {
                    regionId = region.BackgroundId;
                }

                // Logs the resolved id on every read of the property.
                _errorReporterService.ReportMessage($"> PVEBattleHandler: BackgroundId {regionId}");
                return regionId;
            }
        }

        public override bool IsLiveMatch => false;
        public override string OpponentName => string.Empty;

        public override bool DidBattleEnd
        {
            get
            {
                IGamerCurrentStage currentStage = _gamerService.GetCurrentStage();
                if (currentStage != null)
                {
                    _errorReporterService.ReportMessage($"> PVEBattleHandler: DidBattleEnd {!currentStage.IsInBattle}");
                    // The battle has ended once the current stage is no longer flagged as in
                    // battle.
                    return !currentStage.IsInBattle;
                }
                else
                {
                    _errorReporterService.ReportMessage($"> PVEBattleHandler: DidBattleEnd false");
                    // Without a current stage the battle is reported as still running, not ended.
                    return false;
                }
            }
        }

        /// <summary>
        /// Accepts no data; any object passed in is ignored.
        /// </summary>
        public override void SetDataObject(object dataObject)
        {
        }

        public override void StartBattle(Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            var requestModel = new StartBattleRequest();

            OnStartBattleSuccessCallback = successCallback;
            
            // Sends only the request path and a null body; the request model is used just for its
            // path.
            _serverCommunicationService.SupernovaPostRequest<BattleInitResponse>(requestModel.Path, null,
                (response) =>
                {
                    _errorReporterService.ReportMessage($"> PVEBattleHandler: StartBattle success ");
                    // The success callback stored above is left for StartBattleSuccess; this
                    // handler does not invoke it directly.
                    StartBattleSuccess(response);
                },
                (error) =>
                {
                    OnError(error, onErrorCallback);
                });
        }

        public override void SendPlayerSelection(int id, bool state, int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            // The turn argument is not sent; the server request carries only the card id and
            // state.
            SelectCardRequest selectCardRequest = new SelectCardRequest(id, state);

            OnSelectCardCallback = successCallback;
            
            _serverCommunicationService.SupernovaPostRequest<GamerBattleSessionLong>(selectCardRequest.Path,
                selectCardRequest,
                (response) =>
                {
                    SelectCardSuccess(response);
                },
                (error) =>
                {
                    OnError(error, onErrorCallback);
                });
        }

        public override void ReceiveOpponentSelection(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // do nothing.
        }

        public override void BattleComplete(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // do nothing.
        }

        public override void GotoPostBattleScene()
        {
            // do nothing.
        }

        ///////////////////////////////////////////////////////////////////////
        
        public override void UpdateHand(Action successCallback, Action<IErrors> onErrorCallback)
        {
            // Always submits hand positions 0 to 4 regardless of the current hand, and reports
            // success without reading the response.
            UpdateHandRequest request = new UpdateHandRequest(new int[] { 0, 1, 2, 3, 4 });

            _serverCommunicationService
                .SupernovaPostRequest<BaseResponse>(request.Path,
                request,
                (response) =>
                {
                    successCallback?.Invoke();
                },
                (error) =>
                {
                    OnError(error, onErrorCallback);
                });
        }

        public override void DoMulligan(int[] discards, Action<object> successCallback,
             Action<IErrors> onErrorCallback)
        {
            // Discard indices go to the server as given; no validation happens here.
            var requestModel = new MulliganRequest(discards);

            OnMulliganSuccessCallback = successCallback;
            
            _serverCommunicationService.SupernovaPostRequest<BattleMulliganResponse>(requestModel.Path, requestModel,
                (response) =>
                {
                    MulliganSuccess(response);
                },
                (error) =>
                {
                    OnError(error, onErrorCallback);
                });
        }

        public override void SetRoundReady(int turn, Action<object> successCallback, Action<IErrors> onErrorCallback)
        {
            OnRoundReadyCallback = successCallback;
            // No server round-trip: readiness is confirmed immediately with a null response.
            RoundReadySuccess(null);
        }

        public override void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // This and the refresh, retreat, load and kickout methods below pass the caller's
            // callbacks unchanged to the stage service, which decides when they fire.
            _stageService.CompleteStage(successCallback, onErrorCallback);
        }

        public override void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            _stageService.RefreshStage(successCallback, onErrorCallback);
        }
        
        public override void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // Unlike RefreshBattle, nothing is requested; success fires at once with default(T),
            // null for reference types.
            successCallback?.Invoke(default);
        }

        public override void RetreatBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            _stageService.RetreatStage(successCallback, onErrorCallback);
        }

        public override void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding,
            int stageAltMode, Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            _errorReporterService.ReportMessage($"> PVEBattleHandler: LoadStage {stageId}");
            // Only the stage id is logged; all five stage arguments are forwarded.
            _stageService.LoadStage(stageId, deckId, difficulty, raiding, stageAltMode, successCallback, onErrorCallback);
        }

        public override void ContinueStage<T>(Action<T> successCallback, Action<IErrors> onErrorCallback)
        {
            // Continuing a stage goes through the purchase service rather than the stage service.
            _purchaseService.PurchaseContinue(successCallback, onErrorCallback);
        }

        public override void StopBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
        }

        public override void KickoutBattle<T>(Action<T> onCompleteSuccess, Action<IErrors> onCompleteError)
        {
            _stageService.KickoutStage(onCompleteSuccess, onCompleteError);
        }
        
        /// <summary>
        /// Forwards the response as an object only when both it and the callback are non-null;
        /// otherwise nothing happens.
        /// </summary>
        void BattleCreated<T>(T responseResource, Action<object> successCallback) where T : BaseResponse, new()
        {
            if ((responseResource != null) && (successCallback != null))
            {
                successCallback((object)responseResource);
            }
        }

        void OnError(IErrors error, Action<IErrors> onErrorCallback)
        {
            // Errors are dropped when no error callback was supplied.
            onErrorCallback?.Invoke(error);
        }
    }
}
