/*
 * Serves stage data and drives server-side stage transitions for the player. Read methods pull
 * from the gamer service's progress object or from the data model service's master and server
 * data. Each stage action builds a request, posts it through the server communication service, and
 * adapts the typed response to the caller's generic callback. RecoverPlayerState ties these
 * together after a resume: it reads the current stage state, then chains complete, refresh,
 * retreat or kickout calls through nested callbacks until the stage reaches a settled state.
 * Callbacks fire only when the server answers, so results arrive asynchronously.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Factories;

namespace BridaFen.Pulse.Domain.StageModule.Repositories
{
    /// <summary>
    /// Stage エンティティのリポジトリ実装です。
    /// </summary>
    public class StageRepository : IStageRepository
    {
        #region 変数定義
        /// <summary>
        /// Collaborators supplied once by the constructor and shared by every method; progress
        /// lookups, master-data queries and server posts all go through them.
        /// </summary>
        private IStageFactory _stageFactory;
        private IGamerService _gamerService;
        private IServerCommunicationService _serverCommunicationService;
        private IStageRequestFactory _stageRequestFactory;
        private IDataModelService _dataModelService;

        private IGamerStage _currentStage;

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="gamerService">gamer service</param>
        /// <param name="stagefactory">stage factory</param>
        /// <param name="dataModelService">data model service</param>
        /// <param name="serverCommunicationService">server communication service</param>
        /// <param name="stageRequestFactory">stage request factory</param>
        public StageRepository(IGamerService gamerService, IStageFactory stagefactory, IDataModelService dataModelService, 
                                IServerCommunicationService serverCommunicationService, IStageRequestFactory stageRequestFactory)
        {
            // Stores the dependencies as given, with no null checks, so a null one only shows up
            // when a method that uses it runs.
            _gamerService = gamerService;
            _stageFactory = stagefactory;
            _dataModelService = dataModelService;
            _serverCommunicationService = serverCommunicationService;
            _stageRequestFactory = stageRequestFactory;
        }

        /// <summary>
        /// 指定されたリージョンのステージ情報を 取得します。
        /// </summary>
        /// <param name="regionId">region id</param>
        /// <param name="difficulty">difficulty</param>
        /// <returns>region のステージ情報</returns>
        public IGamerStage[] GetStagesForRegion(long regionId, long difficulty)
        {
            // The progress object is cast with as, so if it is not a GamerProgress the factory
            // receives null for it; the factory builds the stage array from that progress plus the
            // region and difficulty filters.
            var gamerprogress = _gamerService.GetGamerProgress() as GamerProgress;
            return _stageFactory.BuildStages(gamerprogress, regionId, difficulty);
        }

        /// <summary>
        /// ステージ情報を取得します。
        /// </summary>
        /// <returns>ステージ情報</returns>
        public IGamerCurrentStage GetGamerCurrentStage()
        {
            // Reads the cached server-side model directly; no request is sent, so the value
            // reflects whatever the last server sync stored.
            return _dataModelService.GetServerDataModel<IGamerCurrentStage>();
        }

        /// <summary>
        /// 指定したステージを初期化します。
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <param name="deckId">deckId</param>
        /// <param name="difficulty">difficulty</param>
        /// <param name="raiding">raiding</param>
        /// <param name="stageAltMode">stage alt mode</param>
        /// <param name="onSuccessCallback">サーバー側の処理が成功した時に実行される処理</param>
        /// <param name="onErrorCallback">サーバー側の処理が失敗した時に実行される処理</param>
        public void InitStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, 
                        Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // The request factory packs all five parameters into the init request, unlike the
            // other actions below, which post only a path.
            var request = _stageRequestFactory.CreatePostDataRequest<StageInitRequest>(stageId, deckId, difficulty, raiding, stageAltMode);
            // The server layer is given a callback typed to StageEventsResponse and the response
            // is converted with as, so when T is not compatible the caller receives null instead
            // of an exception; a null onSuccessCallback is tolerated and the response is dropped.
            var callback = new Action<StageEventsResponse>((StageEventsResponse response) => { if (onSuccessCallback != null) { onSuccessCallback(response as T); } });
            _serverCommunicationService.SupernovaPostRequest(request, callback, onErrorCallback);
        }

        /// <summary>
        /// ステージを終了します。
        /// </summary>
        /// <param name="onSuccessCallback">サーバー側の処理が成功した時に実行される処理</param>
        /// <param name="onErrorCallback">サーバー側の処理が失敗した時に実行される処理</param>
        public void CompleteStage<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
                        where T : BaseResponse, new()
        {
            // Only the request's Path is used; the post is sent with a null body.
            var request = new StageCompleteRequest();
            // Here the response arrives as StageCompleteResponse, so T must be that type or a base
            // of it for the caller to get a non-null value.
            var callback = new Action<StageCompleteResponse>((StageCompleteResponse response) => { if (onSuccessCallback != null) { onSuccessCallback(response as T); } });
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, callback, onErrorCallback);
        }

        /// <summary>
        /// 次のステージを初期化します。
        /// </summary>
        /// <param name="onSuccessCallback">サーバー側の処理が成功した時に実行される処理</param>
        /// <param name="onErrorCallback">サーバー側の処理が失敗した時に実行される処理</param>
        public void RefreshStage<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
                        where T : BaseResponse, new()
        {
            var request = new StageRefreshRequest();
            var callback = new Action<StageEventsResponse>((StageEventsResponse response) => { if (onSuccessCallback != null) { onSuccessCallback(response as T); } });
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, callback, onErrorCallback);
        }

        /// <summary>
        /// 退却ポップアップ表示情報を取得します。
        /// </summary>
        /// <param name="onSuccessCallback">サーバー側の処理が成功した時に実行される処理</param>
        /// <param name="onErrorCallback">サーバー側の処理が失敗した時に実行される処理</param>
        public void RetreatStage<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
                        where T : BaseResponse, new()
        {
            var request = new StageRetreatRequest();
            var callback = new Action<StageEventsResponse>((StageEventsResponse response) => { if (onSuccessCallback != null) { onSuccessCallback(response as T); } });
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, callback, onErrorCallback);
        }

        /// <summary>
        /// ログインした時にステージにいる場合、ステージから強制退却します。
        /// </summary>
        /// <param name="onSuccessCallback">サーバー側の処理が成功した時に実行される処理</param>
        /// <param name="onErrorCallback">サーバー側の処理が失敗した時に実行される処理</param>
        public void KickoutStage<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
                        where T : BaseResponse, new()
        {
            var request = new StageKickoutRequest();
            // Kickout accepts any BaseResponse, so the as T cast yields a value only when the
            // returned object actually is a T.
            var callback = new Action<BaseResponse>((BaseResponse response) => { if (onSuccessCallback != null) { onSuccessCallback(response as T); } });
            _serverCommunicationService.SupernovaPostRequest(request.Path, null, callback, onErrorCallback);
        }

        /// <summary>
        /// マスターデータのステージ情報を取得します。
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <param name="difficulty">difficulty</param>
        /// <returns>IStageInfo</returns>
        public IStageInfo GetStageInfo(long stageId, long difficulty)
        {
            // Filters on both stage id and difficulty, so the result is the entry for that exact
            // pair rather than any row of the stage.
            return _dataModelService.GetMasterDataModelEntryWithPredicate<IStageInfo>(x => x.StageId == stageId && x.Difficulty == difficulty);
        }

        /// <summary>
        /// ステージの最後のウェーブのリーダーのIDを取得します。
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <param name="difficulty">difficulty</param>
        /// <returns>Leader's Character Master ID</returns>
        public long GetLastLeaderIdForStage(long stageId, long difficulty)
        {
            // Collects only leader rows for this stage and difficulty; the one with the highest
            // WaveNum is treated as the last wave.
            List<IStageWaves> stageWaves = _dataModelService.GetListMasterDataModelWithPredicate<IStageWaves>(x => x.StageId == stageId && x.IsLeader && x.Difficulty == difficulty);
            if (stageWaves.Count == 0)
            {
                // Zero is returned when no leader row exists.
                return 0;
            }

            int maxValue = int.MinValue;
            IStageWaves lastStageWaves = null;
            for (int i = 0; i < stageWaves.Count; i++)
            {
                // Strict greater-than keeps the earliest row on ties: for WaveNum values 2, 5, 5
                // the first row with 5 is chosen and its CardId returned.
                if (stageWaves[i].WaveNum > maxValue)
                {
                    lastStageWaves = stageWaves[i];
                    maxValue = stageWaves[i].WaveNum;
                }
            }

            // Stays null only if no WaveNum exceeds int.MinValue, in which case 0 is returned.
            if (lastStageWaves != null)
            {
                return lastStageWaves.CardId;
            }
            return 0;
        }

        /// <summary>
        /// idからマスターデータのステージ情報を取得します。
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <returns>IStage</returns>
        public IStage GetStageModelById(long stageId)
        {
            IStage stage = _dataModelService.GetMasterDataModelEntryById<IStage>(stageId);
            return stage;
        }

        /// <summary>
        /// 画面再開時にステージ開始した場合、ステージの進行状況を同期します。
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void RecoverPlayerState(Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
        {
            // The current stage comes from the gamer service here, not from the server data model
            // read by GetGamerCurrentStage.
            IGamerCurrentStage gamerCurrnetStage = _gamerService.GetCurrentStage();
            // Set on branches that need no server call, so success is reported synchronously at
            // the end; branches that post a request leave it false and report from their callbacks
            // instead.
            bool needCallOnComplete = false;
            if (gamerCurrnetStage.IsActive)
            {
                // A stage sitting in its result step is finished on the server with CompleteStage
                // before success is reported.
                if (gamerCurrnetStage.IsInResult)
                {
                    this.CompleteStage<StageCompleteResponse>(
                        respone =>
                        {    
                            // 成功
                            if (onCompleteSuccess != null)
                            {
                                onCompleteSuccess();
                            }
                        },
                        CreateProcessStageRecoverErrorHandler(onCompleteSuccess, onCompleteError));
                }
                else if (gamerCurrnetStage.IsInBattle)
                {
                    // バトル中の場合は何もしない
                    needCallOnComplete = true;
                }
                else
                {
                    // Otherwise the stage is refreshed, and the events the server returns decide
                    // the next step in ProcessStageEventResponse.
                    this.RefreshStage<StageEventsResponse>(
                        respose =>
                        {    
                            // 成功
                            ProcessStageEventResponse(respose.StageEvents, onCompleteSuccess, onCompleteError);
                        },
                        CreateProcessStageRecoverErrorHandler(onCompleteSuccess, onCompleteError));
                }
            }
            else
            {
                // No active stage means there is nothing to recover.
                needCallOnComplete = true;
            }

            // Reached only for the battle and inactive paths, so success is reported here at most
            // once.
            if(needCallOnComplete && onCompleteSuccess != null)
            {
                onCompleteSuccess();
            }
        }

        /// <summary>
        /// RecoverPlayerState用のエラーハンドラ
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        private Action<IErrors> CreateProcessStageRecoverErrorHandler(Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
        {
            // Builds the error callback shared by the recovery requests, capturing the caller's
            // two callbacks so the kickout path can report through them too.
            return delegate(IErrors error)
            {
                // アクティブでないステージの場合、ステージから強制退却する。
                if (error.ErrorCode == 1013001)
                {
                    // For this one error code the player is kicked out of the stage and recovery
                    // counts as successful once the kickout succeeds; a kickout failure goes
                    // straight to onCompleteError.
                    this.KickoutStage<StageCompleteResponse>(
                        respone =>
                        {
                            // 成功
                            if (onCompleteSuccess != null)
                            {
                                onCompleteSuccess();
                            }
                        },
                        onCompleteError
                    );
                }
                else
                {
                    if (onCompleteError != null)
                    {
                        // Any other error is passed on unchanged.
                        onCompleteError(error);
                    }
                }
            };
        }

        /// <summary>
        /// ステージイベントへの応答を処理します。
        /// </summary>
        /// <param name="events">stage events</param>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        private void ProcessStageEventResponse(IStageEvent[] events, Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
        {
            // Events are handled in order and each matching one starts its own action, so a list
            // with several matching events issues several requests and may call onCompleteSuccess
            // more than once; other event types are skipped, and if none match, neither callback
            // runs.
            foreach (var stageEvent in events)
            {
                switch (stageEvent.StageEventType)
                {
                    // ステージを完了させる
                    case StageConstants.StageEventType.CLEAR_STAGE:
                    // Clear and fail both end the stage the same way.
                    case StageConstants.StageEventType.FAIL_STAGE:
                        this.CompleteStage<StageCompleteResponse>(
                            respone =>
                            {    
                                // 成功
                                if (onCompleteSuccess != null)
                                {
                                    onCompleteSuccess();
                                }
                            },
                            onCompleteError);
                        break;
                    // ステージを退却させる
                    case StageConstants.StageEventType.CONTINUE_POPUP:
                        // Retreat returns a new event list, which is fed back into this method, so
                        // recovery continues from whatever events the retreat yields.
                        this.RetreatStage<StageEventsResponse>(
                            respose =>
                            {    
                                // 成功
                                ProcessStageEventResponse(respose.StageEvents, onCompleteSuccess, onCompleteError);
                            },
                            onCompleteError);
                        break;
                    // バトル中の場合は何もしない
                    case StageConstants.StageEventType.BATTLE:
                        // A battle is left running, so recovery is reported as done without a
                        // server call.
                        if (onCompleteSuccess != null)
                        {
                            onCompleteSuccess();
                        }
                        break;
                }
            }
        }

        /// <summary>
        ///     指定したステージ、難易度のプログレス状態を返す 
        /// </summary>
        public StageConstants.ProgressStatusType GetProgressStatus(IGamerStage gamerStage, long difficultyId)
        {
            // As in GetStagesForRegion the progress must be a GamerProgress; otherwise the cast
            // yields null and this call throws NullReferenceException.
            var gamerprogress = _gamerService.GetGamerProgress() as GamerProgress;
            return gamerprogress.GetProgressStatus(gamerStage, difficultyId);
        }

        /// <summary>
        ///     指定した難易度で、現在開放しているリージョン内で最大のステージを返す
        /// </summary>
        public IGamerStage FurthestUnlockedStage(long regionId, long difficulty)
        {
            var gamerprogress = _gamerService.GetGamerProgress() as GamerProgress;
            return gamerprogress.FurthestUnlockedStage(regionId, difficulty);
        }

        #endregion
    }
}
