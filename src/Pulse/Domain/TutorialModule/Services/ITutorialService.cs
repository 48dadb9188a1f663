/*
 * Service form of ITutorialRepository with the same nineteen members and signatures in a different
 * order. It exposes the App-layer TutorialController and settable card details state.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Services {
  using System;
  using System.Collections.Generic;
  using BridaFen.Pulse.App.Controllers.Tutorial;
  using BridaFen.Pulse.Domain.GamerModule;
  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.Networking.Responses;
  using BridaFen.Pulse.Domain.TutorialModule.Enums;
  using BridaFen.Pulse.Domain.TutorialModule.Constants;

  public interface ITutorialService {

    void SubscribeToTutorialFinished(Action cb);
    
    void UnsubscribeToTutorialFinished(Action cb);
    
    bool IsRunningTutorial { get; }
    
    List<IStage> TutorialStages { get; }
    
    TutorialController TutorialController { get; }
    
    void CompleteTutorialStep<T>(long stepId, Action<T> onSuccess, Action<IErrors> onFailure) where T : BaseResponse, new();
    
    void CompleteCurrentSequence(Action onComplete);
    
    /// <summary>
    /// onTutorialFinished is a plain Action, so the caller receives a completion signal with no
    /// result data.
    /// </summary>
    void PlayRequiredTutorial(Action onTutorialFinished);
    
    bool HasPlayerCompletedStep(long stepId);
    
    // ReSharper disable once UnusedMember.Global
    List<ITutorialAction> GetActionsOfType(TutorialActionType type);
    
    /// <summary>
    /// Keyed by the scene name as a string.
    /// </summary>
    List<ITutorialSequence> GetRemainingOnDemandSequencesForScene(string sceneName);
    
    void ResetController();

    long GetFirstStepID();

    bool PlayerHasCompletedRequiredTutorial { get; }

    /// <summary>
    /// Begin and end analytics are separate calls, each keyed only by step id.
    /// </summary>
    void SendStepBeginAnalyticEvent(long stepId);

    void SendStepEndAnalyticEvent(long stepId);

    TutorialConstants.CardDetailsState CardDetailsState { get; set; }

    ICharacterProfileStats CardDetailsProfileStats { get; set; }

    void LogDataModels();
  }
}
