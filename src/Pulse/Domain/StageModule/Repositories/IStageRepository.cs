/*
 * Stage lifecycle and lookups. The init, complete, refresh, retreat and kickout calls report
 * through callbacks typed to a caller-chosen response. Region stages, the current stage, stage
 * info, last leader, stage model and progress status are returned directly.
 */
namespace BridaFen.Pulse.Domain.StageModule.Repositories {
  using System;

  using BridaFen.Pulse.Domain.GamerModule;
  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.Networking.Responses;
  using BridaFen.Pulse.Domain.RewardsModule;
  using BridaFen.Supernova.Client;
  using BridaFen.Pulse.Domain.StageModule.Constants;

  public interface IStageRepository {

    IGamerStage[] GetStagesForRegion(long regionId, long difficulty);

    IGamerCurrentStage GetGamerCurrentStage();

    /// <summary>
    /// T must derive from BaseResponse and have a parameterless constructor, so an implementation
    /// can create the response object itself. Unlike the other lifecycle calls, every argument here
    /// is required.
    /// </summary>
    void InitStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode, Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : BaseResponse, new();

    void CompleteStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();

    void RefreshStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();

    void RetreatStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();

    void KickoutStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();

    IStageInfo GetStageInfo(long stageId, long difficulty);

    long GetLastLeaderIdForStage(long stageId, long difficulty);

    IStage GetStageModelById(long stageId);

    /// <summary>
    /// Reports success with a plain Action, since no typed response is involved.
    /// </summary>
    void RecoverPlayerState(Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null);

    StageConstants.ProgressStatusType GetProgressStatus(IGamerStage gamerStage, long difficultyId);

    IGamerStage FurthestUnlockedStage(long regionId, long difficulty);
  }
}
