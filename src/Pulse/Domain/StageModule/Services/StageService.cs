using System;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Repositories;

namespace BridaFen.Pulse.Domain.StageModule.Services
{
    /// <summary>
    /// Stage のサービスです。
    /// </summary>
    public class StageService : IStageService
    {
        #region 変数定義
        /// <summary>
        /// Every operation is passed to this repository; the service adds nothing beyond the null
        /// check made in the constructor.
        /// </summary>
        private IStageRepository _stageRepository;
        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        /// <param name="stageRepository">Stage のリポジトリ</param>
        public StageService(IStageRepository stageRepository)
        {
            // Failing here, at construction, stops a null repository from surfacing later as a
            // failure inside a server callback.
            if (stageRepository == null)
            {
                throw new ArgumentNullException("stageRepository == null");
            }
            _stageRepository = stageRepository;
        }

        /// <summary>
        /// 指定されたリージョンのステージ情報を取得します。
        /// </summary>
        /// <param name="regionId">region id</param>
        /// <param name="difficulty">difficulty</param>
        /// <returns>GetStagesForRegion of IStage</returns>
        public IGamerStage[] GetStagesForRegion(long regionId, long difficulty)
        {
            IGamerStage[] stages = _stageRepository.GetStagesForRegion(regionId, difficulty);

            return stages;
        }

        /// <summary>
        /// 指定したステージを出撃する
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <param name="deckId">deckId</param>
        /// <param name="difficulty">difficulty</param>
        /// <param name="raiding">raiding</param>
        /// <param name="stageAltMode">stage alt mode.normal=1 quick=2</param>
        public void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode = 0, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
                where T : BaseResponse, new()
        {
            // T is forwarded unchanged; the repository casts the server's event response to T, so
            // callers get null when T does not match that response.
            _stageRepository.InitStage(stageId, deckId, difficulty, raiding, stageAltMode, onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        /// ステージを終了する
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void CompleteStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            // Both callbacks may be null, and the repository checks the success callback before
            // calling it.
            _stageRepository.CompleteStage(onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        /// 次のステージを初期化する
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void RefreshStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            _stageRepository.RefreshStage(onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        /// 退却ポップアップ表示情報を取得する
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void RetreatStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            _stageRepository.RetreatStage(onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        /// ログインした時にステージにいる場合、ステージから強制退却する
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void KickoutStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            // Reaches the server's kickout endpoint; recovery also uses this call when the server
            // reports that the stage is no longer active.
            _stageRepository.KickoutStage(onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        /// マスターデータのステージ情報を取得する
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <returns>StageInfo</returns>
        public IStageInfo GetStageInfo(long stageId, long difficulty)
        {
            return _stageRepository.GetStageInfo(stageId, difficulty);
        }

        /// <summary>
        /// ステージの最後のウェーブのリーダーのIDを取得する
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <param name="difficulty">difficulty</param>
        /// <returns>Leader's Character Master ID</returns>
        public long GetLastLeaderIdForStage(long stageId, long difficulty)
        {
            return _stageRepository.GetLastLeaderIdForStage(stageId, difficulty);
        }

        /// <summary>
        /// idからステージを取得する
        /// </summary>
        /// <param name="stageId">stage id</param>
        /// <returns>IStage</returns>
        public IStage GetStageModelById(long stageId)
        {
            return _stageRepository.GetStageModelById(stageId);
        }

        /// <summary>
        /// 画面再開時にステージ開始した場合、ステージの進行状況を同期する。
        /// </summary>
        /// <param name="onCompleteSuccess">complete success</param>
        /// <param name="onCompleteError">complete error</param>
        public void RecoverPlayerState(Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
        {
            // Recovery may report success right away or only after one or more server round trips,
            // so callers must not assume it finishes synchronously.
            _stageRepository.RecoverPlayerState(onCompleteSuccess, onCompleteError);
        }

        /// <summary>
        ///     指定したステージ、難易度のプログレス状態を返す 
        /// </summary>
        public StageConstants.ProgressStatusType GetProgressStatus(IGamerStage gamerStage, long difficultyId)
        {
            return _stageRepository.GetProgressStatus(gamerStage, difficultyId);
        }

        /// <summary>
        ///     指定した難易度で、現在開放しているリージョン内で最大のステージを返す
        /// </summary>
        public IGamerStage FurthestUnlockedStage(long regionId, long difficulty)
        {
            // Delegates unchanged; the repository expects the gamer progress to be a
            // GamerProgress.
            return _stageRepository.FurthestUnlockedStage(regionId, difficulty);
        }

        #endregion
    }
}
