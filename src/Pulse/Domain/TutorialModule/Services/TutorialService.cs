/*
 * Exposes tutorial operations to the rest of the game by forwarding each property and method to
 * the ITutorialRepository given to the constructor, which is the only state it holds. Because the
 * card-details properties read and write the repository, any code sharing that repository sees
 * values set through this service. Results, callbacks and side effects such as building the
 * controller all come from the repository.
 */
using System;

namespace BridaFen.Pulse.Domain.TutorialModule.Services
{
    using BridaFen.Pulse.App.Controllers.Tutorial;
    using Constants;
    using Enums;
    using GamerModule;
    using Models;
    using Networking.Responses;
    using Repositories;
    using System.Collections.Generic;

    /// <summary>
    /// Default implementation of ITutorialService wired to external repositories.
    /// </summary>
    public class TutorialService : ITutorialService
    {
        private ITutorialRepository _tutorialRepository;

        public TutorialService(ITutorialRepository tutorialRepository)
        {
            // A missing repository fails at construction instead of on first use; the text is
            // passed as the exception's parameter name.
            if (tutorialRepository == null)
            {
                throw new ArgumentNullException("ITutorialRepository == null");
            }

            _tutorialRepository = tutorialRepository;
        }

        public TutorialConstants.CardDetailsState CardDetailsState
        {
            get { return _tutorialRepository.CardDetailsState; }
            set { _tutorialRepository.CardDetailsState = value; }
        }

        public ICharacterProfileStats CardDetailsProfileStats
        {
            get { return _tutorialRepository.CardDetailsProfileStats; }
            set { _tutorialRepository.CardDetailsProfileStats = value; }
        }


        public bool IsRunningTutorial
        {
            get { return _tutorialRepository.IsRunningTutorial; }
        }

        public List<IStage> TutorialStages
        {
            get { return _tutorialRepository.TutorialStages; }
        }

        public TutorialController TutorialController
        {
            get { return _tutorialRepository.TutorialController; }
        }


        public void SubscribeToTutorialFinished(Action cb)
        {
            _tutorialRepository.SubscribeToTutorialFinished(cb);
        }

        public void UnsubscribeToTutorialFinished(Action cb)
        {
            _tutorialRepository.UnsubscribeToTutorialFinished(cb);
        }


        /// <summary>
        /// T must derive from BaseResponse and have a parameterless constructor, the same
        /// constraint the repository sets, so the call passes through unchanged.
        /// </summary>
        public void CompleteTutorialStep<T>(long stepId, Action<T> onSuccess, Action<IErrors> onFailure) where T : BaseResponse, new()
        {
            _tutorialRepository.CompleteTutorialStep(stepId, onSuccess, onFailure);
        }

        public void ResetController()
        {
            // The controller is destroyed only when a sequence is running; otherwise nothing
            // happens.
            _tutorialRepository.ResetController();
        }

        public void CompleteCurrentSequence(Action onComplete)
        {
            _tutorialRepository.CompleteCurrentSequence(onComplete);
        }

        public void PlayRequiredTutorial(Action onTutorialFinished)
        {
            // When the required tutorial is already complete, the callback runs before this method
            // returns.
            _tutorialRepository.PlayRequiredTutorial(onTutorialFinished);
        }

        public bool HasPlayerCompletedStep(long stepId)
        {
            return _tutorialRepository.HasPlayerCompletedStep(stepId);
        }

        public List<ITutorialAction> GetActionsOfType(TutorialActionType type)
        {
            return _tutorialRepository.GetActionsOfType(type);
        }

        public List<ITutorialSequence> GetRemainingOnDemandSequencesForScene(string sceneName)
        {
            return _tutorialRepository.GetRemainingOnDemandSequencesForScene(sceneName);
        }

        public long GetFirstStepID()
        {
            // Returns 0 when there are no sequence rows.
            return _tutorialRepository.GetFirstStepID();
        }

        public bool PlayerHasCompletedRequiredTutorial
        {
            get { return _tutorialRepository.PlayerHasCompletedRequiredTutorial; }
        }

        public void SendStepBeginAnalyticEvent(long stepId)
        {
            _tutorialRepository.SendStepBeginAnalyticEvent(stepId);
        }

        public void SendStepEndAnalyticEvent(long stepId)
        {
            _tutorialRepository.SendStepEndAnalyticEvent(stepId);
        }

        public void LogDataModels()
        {
            _tutorialRepository.LogDataModels();
        }
    }
}
