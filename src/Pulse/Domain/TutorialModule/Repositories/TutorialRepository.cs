/*
 * Serves tutorial master data and player progress. Sequences, steps and actions are fetched from
 * the data model service on every access, sorted by sequence then step order, and checked against
 * the step ids in the current gamer's TutorialStepsCompleted array. PlayRequiredTutorial is the
 * entry point: it starts on-demand listening, then either finishes at once or hands the unfinished
 * required sequences to a TutorialController built on first use. Step completion is posted to the
 * server, and step begin and end go to the analytics service with a label taken from the step.
 * Only the controller is kept between calls; every other property re-queries, and the sequence
 * lists are re-sorted.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Repositories
{
    using BridaFen.Pulse.App.Controllers.Tutorial;
    using Services;
    using BridaFen.Pulse.Domain.Services;
    using Network.Services;
    using MasterDataModule.Services;
    using StageModule.Services;
    using Factories;
    using Models;
    using System.Collections.Generic;
    using System;
    using Networking.Requests;
    using Networking.Responses;
    using System.Linq;
    using Constants;
    using Enums;
    using Infrastructure.Services.Analytics;
    using GamerModule;
    using DialogModule.Services;
    using UnityEngine;

    /// <summary>
    /// Repository implementation for Tutorial data.
    /// </summary>
    public class TutorialRepository : ITutorialRepository
    {
        private IGamerService _gamerService;
        private IServerCommunicationService _serverCommunicationService;
        private IDataModelService _dataModelService;
        private IStageService _stageService;
        private IDialogService _dialogService;

        private TutorialFactory tutorialFactory;
        private IAnalyticsService _analyticsService;

        /// <summary>
        /// Called on completion of tutorial sequences.
        /// </summary>
        public event Action TutorialFinishedEvent;

        private Action tutorialFinishedCallback;

        /// <summary>
        /// Kept in memory on the repository; TutorialService forwards its own CardDetailsState
        /// here, so every caller sharing this repository sees the same value.
        /// </summary>
        private TutorialConstants.CardDetailsState cardDetailsState;
        public TutorialConstants.CardDetailsState CardDetailsState
        {
            get { return cardDetailsState; }
            set { cardDetailsState = value; }
        }

        public ICharacterProfileStats CardDetailsProfileStats { get; set; }

        private TutorialController tutorialController;

        /// <summary>
        /// Always true, so the TutorialEnabled checks in PlayRequiredTutorial and
        /// ListenForOnDemandTutorial never stop early and gating rests on the completion checks
        /// alone.
        /// </summary>
        private bool TutorialEnabled
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Whether the tutorial is currently being run.
        /// </summary>
        public bool IsRunningTutorial
        {
            // Goes through the TutorialController getter, so reading this builds the controller
            // through the factory if none exists yet.
            get { return TutorialController.IsRunningSequence; }
        }

        /// <summary>
        /// 튜토리얼 첨부터 시작하는 경우 해당 된 튜토리얼 스텝의 ID를 가져온다.
        /// </summary>
        public long GetFirstStepID()
        {
            // Index 0 of the sorted list is the row with the lowest SeqOrder and, within that, the
            // lowest StepOrder; with no rows the result stays 0.
            List<ITutorialSequence> sequs = this.AllSequences;

            long stepId = 0;
            if (sequs != null && sequs.Count > 0)
            {
                stepId = sequs[0].Step.Id;
            }

            return stepId;
        }

        /// <summary>
        /// Tutorial Sequence list ordered by seqOrder and stepOrder.
        /// </summary>
        private List<ITutorialSequence> AllSequences
        {
            get
            {
                // Fetched fresh on every access, then ordered in place by the sort below.
                List<ITutorialSequence> sequences = _dataModelService.GetListMasterDataModel<ITutorialSequence>();
                // Orders by SeqOrder, then by StepOrder on ties: rows (1,2), (0,5), (1,1) come out
                // as (0,5), (1,1), (1,2). List.Sort is not stable, so rows equal in both keys may
                // come out in either order.
                sequences.Sort((ITutorialSequence x, ITutorialSequence y) => {
                    int result = x.SeqOrder.CompareTo(y.SeqOrder);
                    return result == 0 ? x.StepOrder.CompareTo(y.StepOrder) : result;
                });

                return sequences;
            }
        }

        private List<ITutorialSequence> UniqueSequences
        {
            // Keeps the first row for each sequence Id in sorted order, so each sequence appears
            // once at the place of its earliest row; the filters built on this keep that order.
            get { return AllSequences.DistinctBy(s => s.Id).ToList(); }
        }

        /// <summary>
        /// Required and on-demand sets split the unique sequences on IsRequired, so each unique
        /// sequence falls into exactly one of them.
        /// </summary>
        private List<ITutorialSequence> RequiredSequences
        {
            get { return UniqueSequences.FindAll(s => s.IsRequired); }
        }

        private List<ITutorialSequence> OnDemandSequences
        {
            get { return UniqueSequences.FindAll(s => !s.IsRequired); }
        }

        /// <summary>
        /// Tutorial Action list
        /// </summary>
        private List<ITutorialAction> AllActions
        {
            get { return _dataModelService.GetListMasterDataModel<ITutorialAction>(); }
        }

        private ITutorialStep GetStep(long id)
        {
            return _dataModelService.GetMasterDataModelEntryById<ITutorialStep>(id);
        }

        /// <summary>
        /// Retrieve all Stages used by Tutorial steps.
        /// </summary>
        public List<IStage> TutorialStages
        {
            get
            {
                // The first parameter of each StartBattle action is read as a stage id; repeated
                // ids give repeated stage entries, in action-list order.
                IEnumerable<long> sids = GetActionsOfType(TutorialActionType.StartBattle).Select(a => a.GetParamWithIndex<long>(0));
                return sids.Select(sid => _stageService.GetStageModelById(sid)).ToList();
            }
        }

        /// <summary>
        /// Return the tutorial controller used for running the tutorial.
        /// </summary>
        public TutorialController TutorialController
        {
            get
            {
                // Built on first use only. After ResetController destroys the controller's
                // GameObject, Unity's overloaded == reports it as null once the destroy has taken
                // effect, so the next access builds a new one.
                if (tutorialController == null)
                {
                    tutorialController = tutorialFactory.Create();
                }
                return tutorialController;
            }
        }

        public TutorialRepository(IGamerService gamerService, IServerCommunicationService serverCommunicationService, IDataModelService dataModelService,
            IStageService stageService, IDialogService dialogService, IAnalyticsService analyticsService, TutorialFactory tutorialFactory)
        {
            _gamerService = gamerService;
            _serverCommunicationService = serverCommunicationService;
            _dataModelService = dataModelService;
            _stageService = stageService;
            _dialogService = dialogService;

            _analyticsService = analyticsService;

            this.tutorialFactory = tutorialFactory;
        }

        public void CompleteTutorialStep<T>(long stepId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Only the step id goes to the server; the response type T and both callbacks pass
            // straight to the post, and nothing here changes local progress.
            CompleteTutorialStepRequest request = new CompleteTutorialStepRequest(stepId);

            _serverCommunicationService.SupernovaPostRequest<T>(request, onSuccessCallback, onErrorCallback);
        }

        public void ResetController()
        {
            // The null check comes first so this test does not create a controller through the
            // getter; a controller with no sequence running is left alone.
            if (tutorialController != null && IsRunningTutorial)
            {
                // Reset runs before the GameObject is destroyed; the field keeps the destroyed
                // reference and the getter's null check handles rebuilding.
                tutorialController.Reset();
                GameObject.Destroy(tutorialController.gameObject);
            }
        }

        public void CompleteCurrentSequence(Action onComplete)
        {
            // Builds the controller if needed and hands onComplete to it unchanged.
            TutorialController.CompleteCurrentSequence(onComplete);
        }

        public void PlayRequiredTutorial(Action onTutorialFinished)
        {
            // The wrapper raises TutorialFinishedEvent before the caller's own callback, on both
            // the skip path and the played path.
            Action onTutorialFinishedAction = () =>
            {
                this.TutorialFinishedEvent?.Invoke();
                onTutorialFinished?.Invoke();
            };

            // Listening starts before the required check, so on-demand tutorials are set up even
            // when the required tutorial is skipped.
            ListenForOnDemandTutorial();

            if (!TutorialEnabled || PlayerHasCompletedRequiredTutorial)
            {
                TutorialInfoLog("not running tutorial");
                // On this path the callback runs synchronously, before PlayRequiredTutorial
                // returns.
                onTutorialFinishedAction?.Invoke();
                return;
            }

            // Only unfinished required sequences are played, in sorted order, so a player who
            // finished the first of three sequences starts at the second.
            TutorialController.PlaySequences(RemainingRequiredSequences, onTutorialFinishedAction);
        }

        public void SubscribeToTutorialFinished(Action cb)
        {
            // Adding the same delegate twice makes it fire twice; each unsubscribe removes one
            // copy.
            TutorialFinishedEvent += cb;
        }

        public void UnsubscribeToTutorialFinished(Action cb)
        {
            TutorialFinishedEvent -= cb;
        }

        #region Track Tutorial Progress
        public bool HasPlayerCompletedStep(long stepId)
        {
            // The id is cast to int to search the gamer's int array, so an id outside int range is
            // truncated before comparison; the search is a linear scan.
            return TutorialStepsCompleted.Contains((int)stepId);
        }

        public List<ITutorialAction> GetActionsOfType(TutorialActionType type)
        {
            return AllActions.Where(a => a.TypeEnum == type).ToList();
        }

        public List<ITutorialSequence> GetRemainingOnDemandSequencesForScene(string sceneName)
        {
            // A null or empty SceneAt matches every scene; otherwise the scene name must match
            // exactly, case-sensitive.
            return RemainingOnDemandSequences.Where(s => string.IsNullOrEmpty(s.SceneAt) || s.SceneAt == sceneName).ToList();
        }
        #endregion

        #region On Demand Tutorial
        private void ListenForOnDemandTutorial()
        {
            // Returns before touching TutorialController when every on-demand sequence is done, so
            // no controller is built just to listen.
            if (!TutorialEnabled || PlayerHasCompletedOnDemandTutorial)
            {
                TutorialInfoLog("not listening for on demand tutorial");
                return;
            }

            TutorialController.ListenForOnDemandTutorial();
        }
        #endregion


        private int[] TutorialStepsCompleted
        {
            // Read from the current gamer record on each access, so any change to that record
            // shows up on the next check.
            get { return _gamerService.GetCurrentGamerSub().TutorialStepsCompleted; }
        }

        private bool HasPlayerCompletedSequences(IEnumerable<ITutorialSequence> sequences)
        {
            // Completed means nothing is left, so an empty set of sequences counts as completed.
            return RemainingSequences(sequences).Count() == 0;
        }

        private bool HasPlayerCompletedSequence(ITutorialSequence sequence)
        {
            // All returns true for an empty step list, so a sequence with no steps counts as done.
            return sequence.AllSteps.All(step => HasPlayerCompletedStep(step));
        }

        private bool HasPlayerCompletedStep(ITutorialStep step)
        {
            return HasPlayerCompletedStep(step.Id);
        }

        private List<ITutorialSequence> RemainingSequences(IEnumerable<ITutorialSequence> sequences)
        {
            return sequences.Where(sequence => !HasPlayerCompletedSequence(sequence)).ToList();
        }

        public bool PlayerHasCompletedRequiredTutorial
        {
            get { return HasPlayerCompletedSequences(RequiredSequences); }
        }

        private bool PlayerHasCompletedOnDemandTutorial
        {
            get { return HasPlayerCompletedSequences(OnDemandSequences); }
        }

        private List<ITutorialSequence> RemainingRequiredSequences
        {
            get { return RemainingSequences(RequiredSequences); }
        }

        private List<ITutorialSequence> RemainingOnDemandSequences
        {
            get { return RemainingSequences(OnDemandSequences); }
        }


        #region Analytics
        /// <summary>
        /// A step id not found in master data ends here without sending any event.
        /// </summary>
        public void SendStepBeginAnalyticEvent(long stepId)
        {
            // setup helper data
            ITutorialStep step = GetStep(stepId);
            // send analytics data
            if (step == null)
            {
                TutorialErrorLog("Step not found [{0}]", stepId);
                return;
            }

            Dictionary<string, object> data = TutorialProgressEventData(step);
            SendTutorialProgressAnalyticsEvent(data);
        }

        /// <summary>
        /// Same as the begin event except that the label comes from EndAnalytics.
        /// </summary>
        public void SendStepEndAnalyticEvent(long stepId)
        {
            // setup helper data
            ITutorialStep step = GetStep(stepId);
            // send analytics data
            if (step == null)
            {
                TutorialErrorLog("Step not found [{0}]", stepId);
                return;
            }

            Dictionary<string, object> data = TutorialProgressEventData(step, true);
            SendTutorialProgressAnalyticsEvent(data);
        }

        /// <summary>
        /// Builds the keys step, label and version: for step 12 with endAnalytics true the payload
        /// is step 12, label step.EndAnalytics, version the current master data version.
        /// </summary>
        private Dictionary<string, object> TutorialProgressEventData(ITutorialStep step, bool endAnalytics = false)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("step", step.Id);
            dict.Add("label", endAnalytics ? step.EndAnalytics : step.BegAnalytics);
            dict.Add("version", _dataModelService.MasterDataVersion);
            return dict;
        }

        private void SendTutorialProgressAnalyticsEvent(System.Object data)
        {
            // Every tutorial progress event shares this category and event name; only the payload
            // differs.
            _analyticsService.SendAnalytics("COREGAME", "TUTORIALPROGRESS", data);
        }
        #endregion

        #region Logging
        private void TutorialInfoLog(string logFormat, params object[] args)
        {
        }

        private void TutorialErrorLog(string logFormat, params object[] args)
        {
        }

        /// <summary>
        /// Walks each unique sequence, its full row set, each step's conditions and actions, and
        /// the dialog behind each dialog action, passing each line to TutorialInfoLog.
        /// </summary>
        public void LogDataModels()
        {
            LogTutorialSequences(UniqueSequences);
        }

        private void LogTutorialActions(IEnumerable<ITutorialAction> actions)
        {
            foreach (ITutorialAction action in actions)
            {
                LogTutorialAction(action);
            }
        }

        private void LogTutorialConditions(IEnumerable<ITutorialCondition> conditions)
        {
            foreach (ITutorialCondition condition in conditions)
            {
                LogTutorialCondition(condition);
            }
        }

        private void LogTutorialSequences(IEnumerable<ITutorialSequence> sequences)
        {
            foreach (ITutorialSequence sequence in sequences)
            {
                LogTutorialSequence(sequence);
            }
        }

        private void LogTutorialSteps(IEnumerable<ITutorialStep> steps)
        {
            foreach (ITutorialStep step in steps)
            {
                LogTutorialStep(step);
            }
        }

        private void LogTutorialAction(ITutorialAction action)
        {
            TutorialInfoLog("---Action: GroupId = {0}, Order = {1}, Type = {2}, Param = {3}",
               action.GroupId, action.Order, action.TypeEnum, action.Param);

            if (action.TypeEnum == TutorialActionType.Dialog)
            {
                // A Dialog action's Param must be a plain integer; long.Parse throws on anything
                // else, which ends the whole walk.
                long dialogId = long.Parse(action.Param);
                LogDialogAction(dialogId);
            }
        }

        private void LogTutorialCondition(ITutorialCondition condition)
        {
            TutorialInfoLog("---Condition: GroupId = {0}, Type = {1}, Param = {2}",
                condition.GroupId, condition.TypeEnum, condition.Param);
        }

        private void LogTutorialSequence(ITutorialSequence sequence)
        {
            TutorialInfoLog("-------------------Tutorial Sequence {0}------------------", sequence.Id);
            // FullSequence is walked once per unique sequence, so all rows sharing an Id are
            // logged together under one header.
            foreach (ITutorialSequence s in sequence.FullSequence)
            {
                TutorialInfoLog("-Sequence: Id = {0}, SeqOrder = {1}, IsRequired = {2}, TutorialStepId = {3}, StepOrder = {4}, SceneAt = {5}, SceneModel = {6}, PopupAt = {7}, PopupModel = {8}",
                    s.Id, s.SeqOrder, s.IsRequired, s.TutorialStepId, s.StepOrder, s.SceneAt, s.SceneModel, s.PopupAt, s.PopupModel);
                LogTutorialStep(s.Step);
            }
            TutorialInfoLog("---------------------------------------------");
        }

        private void LogTutorialStep(ITutorialStep step)
        {
            TutorialInfoLog("--Step: Id = {0}, ConditionGroup = {1}, ActionGroup = {2}, BegAnalytics = {3}, EndAnalytics = {4}",
                step.Id, step.ConditionGroup, step.ActionGroup, step.BegAnalytics, step.EndAnalytics);
            LogTutorialConditions(step.Conditions);
            LogTutorialActions(step.Actions);
        }

        private void LogDialogAction(long dialogId)
        {
            // The dialog is used without a null check, so if GetDialog returns null the field
            // reads below throw.
            IDialog dialog = _dialogService.GetDialog(dialogId);

            TutorialInfoLog("----Dialog: Id = {0}, TitleLK = {1}, TextLK = {2}, PortraitId = {3}, Position = {4}, IsModal = {5}, ShowPointer = {6}, PointerTarget = {7}, Pause = {8}",
                dialog.Id, dialog.TitleLK, dialog.TextLK, dialog.PortraitId, dialog.PositionEnum, dialog.IsModal, dialog.ShowPointer, dialog.PointerTarget, dialog.Pause);
        }
        #endregion
    }
}
