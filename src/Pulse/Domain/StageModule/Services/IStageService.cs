/*
 * Stage service with the lifecycle calls of IStageRepository, but with LoadStage in place of
 * InitStage and no GetGamerCurrentStage member.
 */
namespace BridaFen.Pulse.Domain.StageModule.Services {
  using System;
  using BridaFen.Pulse.Domain.GamerModule;
  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.Networking.Responses;
  using BridaFen.Pulse.Domain.StageModule.Constants;

  public interface IStageService {
    IGamerStage[] GetStagesForRegion(long regionId, long difficulty);
    /// <summary>
    /// Has the same parameters as IStageRepository.InitStage, but stageAltMode defaults to 0 and
    /// both callbacks to null. That makes LoadStage&lt;T&gt;(stageId, deckId, difficulty, raiding)
    /// a complete call.
    /// </summary>
    void LoadStage<T>(int stageId, int deckId, long difficulty, bool raiding, int stageAltMode = 0, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
    /// <summary>
    /// Both callbacks default to null, so a caller may issue the request without handling its
    /// result.
    /// </summary>
    void CompleteStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
    void RefreshStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
    void RetreatStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
    void KickoutStage<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null) where T : BaseResponse, new();
    IStageInfo GetStageInfo(long stageId, long difficulty);
    long GetLastLeaderIdForStage(long stageId, long difficulty);
    IStage GetStageModelById(long stageId);
    void RecoverPlayerState(Action onCompleteSuccess = null, Action<IErrors> onCompleteError = null);
    StageConstants.ProgressStatusType GetProgressStatus(IGamerStage gamerStage, long difficultyId);
    IGamerStage FurthestUnlockedStage(long regionId, long difficulty);
  }
}
