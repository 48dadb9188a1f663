/*
 * Runs the battle result popup as a sequence of phases. Initialize stores the request in the model
 * and, when there are stage events, hands the build of a typed event dictionary to the general
 * thread pool service, setting Loaded when done. Callers run the Init*Phase coroutines. Each one
 * picks a StageEventType, finds its BattleResultPopupPhaseInfo, and creates and starts each listed
 * prefab in turn, waiting while showingPhase is true. FinishPhase ends a phase only when its
 * SetFinalState agrees. It can be called by the back button, by the phase, or by
 * AutoFinishCoroutine after PhaseDone plus a delay. The injected services are exposed to phases as
 * properties.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.BattleResult.AnimationTimes;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Infrastructure.Services.GeneralThreadPoolModule;
using BridaFen.Pulse.Presentation.BattlePrep;
using BridaFen.Pulse.Presentation.Popups.BattleResult;
using BridaFen.MVP.Popups.Base;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class BattleResultPopupController : BasePopupController<BattleResultRequestData>
    {
        [Inject]
        BaseCardFactory _baseCardFactory;

        [Inject]
        private BaseCardXPFactory _baseCardXPFactory;

        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private IStageService _stageService;

        [Inject]
        private IPvpService _pvpService;

        [Inject]
        private IDeckService _deckService;

        [Inject]
        private IBattleResultPopupPhaseFactory _battleResultPopupPhaseFactory;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private IRateGameService _rateGameService;

        [Inject]
        private IGeneralThreadPoolService _generalThreadPoolService;

        [Inject]
        private IEventService _eventService;

        [Inject]
        private ILoadingService _loadingService;

        [SerializeField]
        private BattleResultPopupView battleResultPopupView;
        [SerializeField]
        private BattleResultPopupModel model;
        [SerializeField]
        private Transform phasesContainer;
        [SerializeField]
        private List<BattleResultPopupPhaseInfo> phasesInfo;
        [SerializeField]
        private BattleResultAnimationTimes animationsParams;
        [SerializeField]
        private BattlePrepCardView playerCardView;
        [SerializeField]
        private BattlePrepCardView enemyCardView;

        /// <summary>
        /// Maps each event type to its parsed contents; it stays null when the request has no
        /// StageEvents.
        /// </summary>
        private Dictionary<StageConstants.StageEventType, object> stageEventDictionary;
        /// <summary>
        /// True while a phase is running; InitStageEventPhase's wait loop ends when FinishPhase
        /// clears it.
        /// </summary>
        private bool showingPhase;
        /// <summary>
        /// Only the public InitStageEventPhase reads this, to force its first call to run without
        /// animation.
        /// </summary>
        private bool firstPhaseInitialized;
        private BattleResultBasePhaseController currentPhase;
        private IStageCompleteResponse stageCompleteResponse;
        private IPvpSeason pvpSeason;
        private IEventReward pveEventReward;

        public AbstractCardController LeaderCardController { get; private set; }
        public bool Loaded { get; private set; }
        public bool IsPvp { get { return _modelData.parameters.IsPvp; } }
        public DeckPowerState BattleDeckPowerState { get { return _modelData.parameters.BattleDeckPowerState; } }
        /// <summary>
        /// For PvP the end result is queried with the current gamer's id. For PvE it is a win only
        /// when the CHARACTER_CUTIN event's cutin type is STAGE_WIN.
        /// </summary>
        public bool Win
        {
            get
            {
                if (IsPvp)
                {
                    IPvpEndResult results = GetPvpEndResult();
                    long gamerId = GamerService.GetCurrentGamer().Id;
                    return results.GetGamerWinResult(gamerId);
                }

                ICharacterCutinStageEvent characterCutinStageEvent = GetStageEventContent<CharacterCutinStageEvent>(StageConstants.StageEventType.CHARACTER_CUTIN);
                return characterCutinStageEvent.CutinType == StageConstants.StageEventCutinType.STAGE_WIN;
            }
        }

        /// <summary>
        /// Looked up lazily and cached, only for PvP; while the gamer has no current PvP season it
        /// stays null and is looked up again on the next read.
        /// </summary>
        public IPvpSeason PvpSeason 
        {
            get
            {
                if (IsPvp && pvpSeason == null)
                {
                    IGamerPvpSeason gamerPvpSeason = GamerService.GetCurrentGamer().CurrentPvp;
                    if (gamerPvpSeason != null)
                        pvpSeason = gamerPvpSeason.SeasonModel;
                }
                return pvpSeason;
            }
        }

        /// <summary>
        /// For PvE, the active event reward for the world of the current stage, cached once found;
        /// it is retried on each read while null.
        /// </summary>
        public IEventReward PveEventReward
        {
            get
            {
                if (!IsPvp && pveEventReward == null)
                {
                    IGamerCurrentStage currentStage = GamerService.GetCurrentStage();
                    if (currentStage != null)
                        pveEventReward = EventService.GetActiveEventRewardByWorldId(currentStage.StageModel.WorldId);
                }
                return pveEventReward;
            }
        }

        public ActionsAfterResultPopup FinalActionType { get; private set; }
        public HintConstants.HintActionType HintActionType { get; private set; }

        public BattleResultPopupView PopupView { get { return battleResultPopupView; } }

        public ICharacterService CharacterService { get { return _characterService; } }
        public IGamerService GamerService { get { return _gamerService; } }
        public IStageService StageService { get { return _stageService; } }
        public IPvpService PvpService { get { return _pvpService; } }
        public IDeckService DeckService { get { return _deckService; } }
        public BaseCardFactory BaseCardFactory { get { return _baseCardFactory; } }
        public BaseCardXPFactory BaseCardXPFactory { get { return _baseCardXPFactory; } }
        public IPopupRequestService PopupRequestService { get { return _popupRequestService; } }
        public IPopupService PopupService { get { return _popupService; } }
        public IRateGameService RateGameService { get { return _rateGameService; } }
        public IEventService EventService { get { return _eventService; } }

        public override void Initialize()
        {
            battleResultPopupView.SetTitleActive(false);
            model.SetModel(_modelData);

            // Without stage events there is nothing to parse, so the popup is ready at once.
            if (_modelData.parameters.StageEvents != null)
            {
                // The delegate builds the dictionary and then calls doneCb to tell the service the
                // work is finished; Loaded is set inside SetStageEventDictionary.
                _generalThreadPoolService.Run(
                    delegate (System.Action doneCb)
                    {
                        SetStageEventDictionary();
                        doneCb();
                    });
            }
            else
                Loaded = true;
        }

        private void SetStageEventDictionary()
        {
            stageEventDictionary = new Dictionary<StageConstants.StageEventType, object>();
            for (int i = 0; i < _modelData.parameters.StageEvents.Length; i++)
            {
                object stageEvent = null;
                // CLEAR_STAGE and FAIL_STAGE both parse as ClearStageEvent. Any type not listed
                // here is stored with a null value.
                switch (_modelData.parameters.StageEvents[i].StageEventType)
                {
                    case StageConstants.StageEventType.CLEAR_STAGE:
                    case StageConstants.StageEventType.FAIL_STAGE:
                        stageEvent = _modelData.parameters.StageEvents[i].GetContents<ClearStageEvent>();
                        break;
                    case StageConstants.StageEventType.CHARACTER_CUTIN:
                        stageEvent = _modelData.parameters.StageEvents[i].GetContents<CharacterCutinStageEvent>();
                        break;
                    case StageConstants.StageEventType.STAR_DIALOG:
                        stageEvent = _modelData.parameters.StageEvents[i].GetContents<StarDialogStageEvent>();
                        break;
                    case StageConstants.StageEventType.RANDOM_DROP_CUTIN:
                        stageEvent = _modelData.parameters.StageEvents[i].GetContents<RandomDropCutinStageEvent>();
                        break;
                    case StageConstants.StageEventType.REWARD_CUTIN:
                        stageEvent = _modelData.parameters.StageEvents[i].GetContents<RewardCutinStageEvent>();
                        break;
                }
                // Indexer assignment, so if the same type appears twice the later event replaces
                // the earlier one.
                stageEventDictionary[_modelData.parameters.StageEvents[i].StageEventType] = stageEvent;
            }
            Loaded = true;
        }

        private void Awake()
        {
            // Publishes the serialized timings through a static instance and resets the final
            // action to None and the hint action to Scene.
            BattleResultAnimationTimes.Instance = animationsParams;
            SetFinalActionType(ActionsAfterResultPopup.None);
            SetHintActionType(HintConstants.HintActionType.Scene);
        }

        /// <summary>
        /// Returns null when the type is absent or its contents are not a T, because of the as
        /// cast.
        /// </summary>
        public T GetStageEventContent<T>(StageConstants.StageEventType stageEventType) where T: class
        {
            object content;

            if (stageEventDictionary.TryGetValue(stageEventType, out content))
                return content as T;

            return null;
        }

        public IClearStageEvent GetClearStageEventContent()
        {
            // Tries CLEAR_STAGE first and falls back to FAIL_STAGE, since both are stored as the
            // same type.
            var stageEvent = GetStageEventContent<ClearStageEvent>(StageConstants.StageEventType.CLEAR_STAGE) as IClearStageEvent;
            
            if (stageEvent == null)
                stageEvent = GetStageEventContent<ClearStageEvent>(StageConstants.StageEventType.FAIL_STAGE) as IClearStageEvent;

            return stageEvent;
        }

        public IStageCompleteResponse GetStageCompleteResponse()
        {
            return stageCompleteResponse;
        }

        public IPvpEndResult GetPvpEndResult()
        {
            return _modelData.parameters.PvpEndResult;
        }

        /// <summary>
        /// Ignored until Loaded. If the phase's SetFinalState returns false, as for a phase still
        /// playing its entry animation, nothing happens. On success it releases the wait loop and
        /// stops the auto-finish timer.
        /// </summary>
        public void FinishPhase()
        {
            if (!Loaded)
                return;
            
            if (currentPhase != null && currentPhase.SetFinalState())
            {
                showingPhase = false;
                StopAutoFinish();
            }
        }

        public void SetFinalActionType(ActionsAfterResultPopup actionType)
        {
            FinalActionType = actionType;
        }

        public void SetHintActionType(HintConstants.HintActionType hintActionType)
        {
            HintActionType = hintActionType;
        }

        public IEnumerator InitStageEventPhase(StageConstants.StageEventType eventType, bool animated)
        {
            // Polls once per frame until the event dictionary is ready.
            while (!Loaded)
                yield return 0;

            // The first call through this method always runs unanimated, whatever the caller
            // passed.
            if (!firstPhaseInitialized)
            {
                firstPhaseInitialized = true;
                animated = false;
            }

            yield return StartCoroutine(InitStageEventPhaseByType(eventType, animated));
        }

        public IEnumerator InitPvpRankedPhase(bool animated = true)
        {
            // A spinner overlay covers the tier icon preload; the callback sets ready and stops
            // the overlay, and the loop below waits on that flag.
            LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;
            _loadingService.StartLoading(loadingType, null, null);

            bool ready = false;
            PreloadTierIcons(() => 
            {
                ready = true;
                _loadingService.StopLoading(loadingType, LoadingSystemType.All);
            });

            while (!ready)
                yield return 0;

            // Picks PVP_WIN or PVP_FAIL from the current gamer's result.
            bool win = GetPvpEndResult().GetGamerWinResult(GamerService.GetCurrentGamer().Id);
            yield return StartCoroutine(InitStageEventPhaseByType(win ? StageConstants.StageEventType.PVP_WIN : StageConstants.StageEventType.PVP_FAIL, animated));
        }

        /// <summary>
        /// Preloads the old and new tier icons of the current gamer as sprites at high priority and
        /// calls doneCb when the load completes.
        /// </summary>
        private void PreloadTierIcons(System.Action doneCb)
        {
            IPvpEndResult pvpEndResult = GetPvpEndResult();
            IGamer gamer = GamerService.GetCurrentGamer();
            IPvpResultGamer gamerResult = pvpEndResult.GetPvpResultGamer(gamer.Id);

            IPvpTiers oldTier = PvpService.GetTierById(gamerResult.Tier.Old);
            IPvpTiers newTier = PvpService.GetTierById(gamerResult.Tier.Now);

            List<AssetDescriptor> descriptors = new List<AssetDescriptor>();
            descriptors.Add(new AssetDescriptor(AssetPath.GetTierAssetBundleName(oldTier.Id), AssetPath.GetTierAssetName(), AssetPath.GetTierSubAssetName()));
            descriptors.Add(new AssetDescriptor(AssetPath.GetTierAssetBundleName(newTier.Id), AssetPath.GetTierAssetName(), AssetPath.GetTierSubAssetName()));

            AssetBundleManager assetManager = BridaFen.Common.Singleton.Singleton<AssetBundleManager>.instance;
            assetManager.PreloadAssets<Sprite>(descriptors, descriptors.Count, 0f, BridaFen.ABLib.AssetBundlePriorityType.High, null, doneCb);
        }

        public IEnumerator InitPvpUnrankedPhase(bool animated = true)
        {
            bool win = GetPvpEndResult().GetGamerWinResult(GamerService.GetCurrentGamer().Id);
            yield return StartCoroutine(InitStageEventPhaseByType(win ? StageConstants.StageEventType.PVP_UNRANKED_WIN : StageConstants.StageEventType.PVP_UNRANKED_FAIL, animated));
        }

        public IEnumerator InitPvpWarPhase(bool animated = true)
        {
            bool win = GetPvpEndResult().GetGamerWinResult(GamerService.GetCurrentGamer().Id);
            yield return StartCoroutine(InitStageEventPhaseByType(win ? StageConstants.StageEventType.PVP_WAR_WIN : StageConstants.StageEventType.PVP_WAR_FAIL, animated));
        }

        public IEnumerator InitStageCompletePhase(IStageCompleteResponse stageCompleteResponse, bool animated = true)
        {
            this.stageCompleteResponse = stageCompleteResponse;
            yield return StartCoroutine(InitStageEventPhaseByType(StageConstants.StageEventType.STAGE_COMPLETE, animated));
        }

        /// <summary>
        /// The final action phase runs only after a loss.
        /// </summary>
        public IEnumerator InitStageFinalActionPhase(bool animated = true)
        {
            if (!Win)
                yield return StartCoroutine(InitStageEventPhaseByType(StageConstants.StageEventType.STAGE_FINAL_ACTION, animated));
        }

        /// <summary>
        /// When no phase info matches the type, this finishes without showing anything. Prefabs run
        /// one after another, and the next one is created only after the previous one ends.
        /// </summary>
        private IEnumerator InitStageEventPhaseByType(StageConstants.StageEventType eventType, bool animated = true)
        {
            BattleResultPopupPhaseInfo phaseInfo = GetPhaseInfo(eventType);

            if (phaseInfo != null)
            {
                for (int i = 0; i < phaseInfo.prefabs.Count; i++)
                {
                    BattleResultBasePhaseController phase = _battleResultPopupPhaseFactory.Create(phaseInfo.prefabs[i], this, phasesContainer);
                    yield return StartCoroutine(InitStageEventPhase(phase, animated));
                }
            }
        }

        private IEnumerator InitStageEventPhase(BattleResultBasePhaseController phase, bool animated)
        {
            // showingPhase is set before StartPhase. If the phase skips, there is no wait and
            // currentPhase stays the earlier phase, so the next phase that does start finishes
            // that earlier one.
            showingPhase = true;
            ResetConfiguration();
            if (phase.StartPhase(currentPhase, animationsParams.Phases_transition_duration, animated))
            {
                currentPhase = phase;
                StartAutoFinish();

                while (showingPhase)
                    yield return 0;
            }
        }

        private void StartAutoFinish()
        {
            // Started by name so that StopAutoFinish can stop it with the same name.
            this.StartCoroutine("AutoFinishCoroutine");
        }

        private void StopAutoFinish()
        {
            this.StopCoroutine("AutoFinishCoroutine");
        }

        /// <summary>
        /// Waits until the phase reports PhaseDone, then waits Phases_autoSkip_duration more; for
        /// example, with 2 seconds the phase ends 2 seconds after its view is done.
        /// </summary>
        private IEnumerator AutoFinishCoroutine()
        {
            while (!currentPhase.PhaseDone)
                yield return 0;

            yield return new WaitForSeconds(animationsParams.Phases_autoSkip_duration);

            // If SetFinalState returns false here, the coroutine still ends and nothing retries;
            // the phase then waits for another FinishPhase call.
            FinishPhase();
        }

        public void SetLeaderCardController(AbstractCardController cardController)
        {
            LeaderCardController = cardController;
        }

        /// <summary>
        /// Returns the first entry with a matching type, or null when none matches.
        /// </summary>
        private BattleResultPopupPhaseInfo GetPhaseInfo(StageConstants.StageEventType eventType)
        {
            for (int i = 0; i < phasesInfo.Count; i++)
            {
                if (phasesInfo[i].stageEventType == eventType)
                    return phasesInfo[i];
            }
            return null;
        }

        /// <summary>
        /// Turns the title and finish button on before each phase; Initialize turns the title off
        /// until the first phase.
        /// </summary>
        private void ResetConfiguration()
        {
            battleResultPopupView.SetTitleActive(true);
            battleResultPopupView.SetFinishPhaseButtonActive(true);
        }

        /// <summary>
        /// Always reports the back press as handled, even before Loaded, and then passes it to the
        /// current phase.
        /// </summary>
        public override void HandleBackButton(out bool handled)
        {
            handled = true;

            if (!Loaded)
                return;
            
            if (currentPhase != null)
                currentPhase.HandleBackButton();
        }
    }
}
