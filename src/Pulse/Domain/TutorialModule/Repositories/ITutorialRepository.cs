/*
 * Tutorial state and progress access. It covers step completion with a typed response, playback of
 * the current sequence and the required tutorial with completion callbacks, and step lookups. It
 * also sends step begin and end analytics and shares card details state through settable
 * properties.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Repositories {
  using System;
  using System.Collections.Generic;
  using BridaFen.Pulse.App.Controllers.Tutorial;
  using BridaFen.Pulse.Domain.GamerModule;
  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.Networking.Responses;
  using BridaFen.Pulse.Domain.TutorialModule.Enums;
  using BridaFen.Pulse.Domain.TutorialModule.Constants;

  public interface ITutorialRepository {

    /// <summary>
    /// T must derive from BaseResponse with a parameterless constructor; success yields that
    /// response and failure an IErrors.
    /// </summary>
    void CompleteTutorialStep<T>(long stepId, Action<T> onSuccess, Action<IErrors> onFailure) where T : BaseResponse, new();

    void CompleteCurrentSequence(Action onComplete);

    void PlayRequiredTutorial(Action onTutorialFinished);

    bool HasPlayerCompletedStep(long stepId);

    bool IsRunningTutorial { get; }

    List<IStage> TutorialStages { get; }

    long GetFirstStepID();

    /// <summary>
    /// Filters actions by the TutorialActionType enum declared in this module.
    /// </summary>
    List<ITutorialAction> GetActionsOfType(TutorialActionType type);

    List<ITutorialSequence> GetRemainingOnDemandSequencesForScene(string sceneName);

    void SubscribeToTutorialFinished(Action cb);

    void UnsubscribeToTutorialFinished(Action cb);
    
    void ResetController();

    bool PlayerHasCompletedRequiredTutorial { get; }

    TutorialController TutorialController { get; }

    void SendStepBeginAnalyticEvent(long stepId);

    void SendStepEndAnalyticEvent(long stepId);

    /// <summary>
    /// Both card details members are settable, so any holder of the repository can change them.
    /// </summary>
    TutorialConstants.CardDetailsState CardDetailsState { get; set; }

    ICharacterProfileStats CardDetailsProfileStats { get; set; }
    
    void LogDataModels();
  }
}
