/*
 * Controls the screen before a battle, where the player picks a deck and, for PvP, waits for an
 * opponent. A small state machine gates input: PREPARING allows closing, deck editing and
 * starting, StartBattle moves to FINDING, and GoToBattleScene moves to READY. Behaviour specific
 * to each battle type lives in a strategy object, chosen on each access from the model's
 * BattleType. The strategy, a stage event handler and a PvP event handler all receive this
 * controller and reach its services and views through its public properties. Loading indicators,
 * error popups and PvP callbacks all end in ExitLoadingPhase or ExitBattle, which delegate to the
 * strategy.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Common.Singleton;
using BridaFen.MVP.Scenes.Base;
using BridaFen.MVP.Scenes.Messages;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.BattlePrep;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.ClassBoost;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Common.PopupButtons;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.Controllers.StageMapControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Pvp;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GuildModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Presentation.BattlePrep;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Infrastructure.ErrorReporter.Services;

namespace BridaFen.Pulse.App.Controllers.SceneControllers
{
    public class BattlePrepSceneController : BaseNavigationSceneController<BattlePrepSceneModel>
    {
        #region State

        /// <summary>
        /// CANCELLING is only entered through the public SetState; SetPvpCancelled uses it to tell
        /// a cancel the player asked for from one the server caused.
        /// </summary>
        public enum BattlePrepState
        {
            PREPARING,
            FINDING,
            CANCELLING,
            READY
        }

        #endregion

        #region Injected Members

        [Inject]
        private IDeckService _deckService;
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private ISkillService _skillService;

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private IStageService _stageService;

        [Inject]
        private IPvpService _pvpService;

        [Inject]
        private ILoadingService _loadingService;

        [Inject]
        private IErrorController _errorController;

        [Inject]
        private IErrorService _errorService;

        [Inject]
        private IPvpEventHandlerFactory _pvpEventHandlerFactory;

        [Inject]
        private IPopupRequestService _popupRequestService;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private ILocalizationService _localizationService;

        [Inject]
        private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService;

        [Inject]
        private ITutorialService _tutorialService;
        
        [Inject]
        private IWorldMapService _worldMapService;

        [Inject]
        private IClassBoostService _classBoostService;

        [Inject]
        private IErrorReporterService _reporterService;

        [Inject]
        private IPulseGuildService _guildService;

        [Inject]
        private IEventService _eventService;
        #endregion

        #region Exposed Properties

        public BattlePrepState CurrentState { get; private set; }

        [SerializeField]
        private BattlePrepSceneStageEventHandler eventHandlerController;

        [SerializeField]
        private ConditionalEnergyButtonController battleButton;

        [SerializeField]
        private EnergyPriceController energyBalance;

        [SerializeField]
        private GameObject energyBalanceContainer;

        [SerializeField]
        private DeckHolderController[] deckHolderIcons;

        [SerializeField]
        private LocalizationController stageTitle;

        [SerializeField]
        private BattlePrepPlayerGuildController battlePrepPlayerGuildController;

        [SerializeField]
        private BattlePrepPlayerGuildTierController battlePrepPlayerGuildTierController;

        [SerializeField]
        private BattlePrepPlayerLeaderCardController battlePrepPlayerLeaderCardController;

        [SerializeField]
        private BattlePrepCardView playerCardView;

        [SerializeField]
        private BattlePrepOpponentGuildController battlePrepOpponentGuildController;

        [SerializeField]
        private BattlePrepOpponentGuildTierController battlePrepOpponentGuildTierController;

        [SerializeField]
        private BattlePrepOpponentLeaderCardController battlePrepOpponentLeaderCardController;

        [SerializeField]
        private BattlePrepCardView opponentCardView;

        [SerializeField]
        private ExtendedTextController enemyName;

        [SerializeField]
        private StageInfoPopupButton infoButton;

        [SerializeField]
        private GameObject deckSelectionContainer;

        [SerializeField]
        private DifficultySwitchHeaderController difficultySwitchHeaderController;

        [SerializeField]
        private GameObject header;

        [SerializeField]
        private GameObject livePlayerLabel;

        [UnityEngine.SerializeField]
        private MultiClassBoostController multiClassBoostController;

        /// <summary>
        /// Set from outside this class and handed to every deck holder icon during Initialize.
        /// </summary>
        public IStageInfo StageInfo { get; set; }

        public ILocalizationService LocalizationService { get { return _localizationService; } }

        public IStageService StageService { get { return _stageService; } }

        public IDeckService DeckService { get { return _deckService; } }

        public IPvpService PvpService { get { return _pvpService; } }

        public IScreenNavigationService ScreenNavigationService { get { return _screenNavigationService; } }

        public ISceneRequestService SceneRequestService { get { return _sceneRequestService; } }

        public BattlePrepSceneModel ModelData { get { return _modelData; } }

        public BattlePrepSceneStageEventHandler EventHandlerController { get { return eventHandlerController; } }
        
        public EnergyPriceController EnergyBalance { get { return energyBalance; } }
        
        public GameObject EnergyBalanceContainer { get { return energyBalanceContainer; } }

        public ConditionalEnergyButtonController BattleButton { get { return battleButton; } }

        public LocalizationController StageTitle { get { return stageTitle; } }

        public BattlePrepPlayerGuildController PlayerGuildController { get { return battlePrepPlayerGuildController; } }

        public BattlePrepPlayerGuildTierController PlayerGuildTierController { get { return battlePrepPlayerGuildTierController; } }

        public BattlePrepPlayerLeaderCardController PlayerLeaderCardController { get { return battlePrepPlayerLeaderCardController; } }

        public BattlePrepCardView PlayerCardView { get { return playerCardView; } }

        public BattlePrepOpponentGuildController OpponentGuildController { get { return battlePrepOpponentGuildController; } }

        public BattlePrepOpponentGuildTierController OpponentGuildTierController { get { return battlePrepOpponentGuildTierController; } }

        public BattlePrepOpponentLeaderCardController OpponentLeaderCardController { get { return battlePrepOpponentLeaderCardController; } }

        public BattlePrepCardView OpponentCardView { get { return opponentCardView; } }

        public ExtendedTextController EnemyName { get { return enemyName; } }

        public BattlePrepOpponentGuildTierController EnemyNameContainer { get { return battlePrepOpponentGuildTierController; } }

        public StageInfoPopupButton InfoButton { get { return infoButton; } }
        
        public GameObject DeckSelectionContainer { get { return deckSelectionContainer; } }

        public DifficultySwitchHeaderController DifficultySwitchHeaderController { get { return difficultySwitchHeaderController; } }

        public IWorldMapService WorldMapService { get { return _worldMapService; } }

        public IErrorReporterService ReporterService { get { return _reporterService; } }

        public IEventService EventService { get { return _eventService; } }
        #endregion

        #region Properties

        public override BridaFen.Pulse.App.LoadingModule.LoadingType PopLoadingType { get { return LoadingType.FullScreen; } }

        public IGamerService GamerService { get { return _gamerService; } }

        public IErrorService ErrorService { get { return _errorService; } }

        public IErrorController ErrorController { get { return _errorController; } }

        public IGamer CurrentGamer { get; private set; }

        /// <summary>
        /// Looked up anew on each access, so it throws until InitializeBattlePrepStrategy has
        /// created battlePrepStrategyController.
        /// </summary>
        public BaseBattlePrepControllerStrategy CurrentBattlePrepPrepStrategy { get { return battlePrepStrategyController.GetBattlePrepStrategyByType(_modelData.BattleType); } }

        /// <summary>
        /// Holds the indicator started by the last GoTo...LoadingPhase call; ExitLoadingPhase stops
        /// that indicator and resets this to None.
        /// </summary>
        private int loadingOperations;

        private LoadingType loadingType;

        private bool IsPvp { get { return _modelData.BattleType.IsPVPBattleType(); } }

        /// <summary>
        /// Set by SetClassBoost and passed to the deck scene in GoToEditDeck, so deck editing sees
        /// the same boost.
        /// </summary>
        private IClassBoost currentClassBoost;

        #endregion

        #region Battle Strategy

        private BattlePrepStrategyController battlePrepStrategyController;

        #endregion

        #region Lifecycle

        /// <summary>
        /// Back press always counts as handled and follows the same PREPARING-only rule as the
        /// close button.
        /// </summary>
        public override void HandleBackButton(out bool handled)
        {
            handled = true;

            CloseButtonClicked();
        }

        /// <summary>
        /// Zenject calls this after injection, so the gamer's decks are built before Initialize
        /// reads GamerDecks.
        /// </summary>
        [PostInject]
        private void PostInject()
        {
            _deckService.SetupDecksFromGamer();
        }

        public void CloseButtonClicked()
        {

            // Closing is blocked once matchmaking or the battle hand-off has begun.
            if (CurrentState != BattlePrepState.PREPARING)
            {

                return;
            }

            Close();
        }

        public void SetState(BattlePrepState state)
        {
            this.CurrentState = state;
        }

        public override void Initialize()
        {
            // Runs the base setup first: visibility flags, canvas, music and Show.
            base.Initialize();
           
            battlePrepPlayerLeaderCardController.Initialize();

            // Starts home music only when nothing is playing, so music already running from the
            // previous scene is not restarted.
            if (Singleton<AudioManager>.instance.CurrentMusic() == null)
            {
                AudioTrigger.HomeMusic.PlayMusic();
            }

            //Set as preparing
            SetState(BattlePrepState.PREPARING);

            CurrentGamer = _gamerService.GetCurrentGamer();

            eventHandlerController.Initialize(this);

            // Re-enables the info button, which OnBattleClicked blocks.
            InfoButton.BlockClick = false;

            // Must run before any access to CurrentBattlePrepPrepStrategy, including the later
            // Load coroutine.
            InitializeBattlePrepStrategy();

            //Select decks
            for (int i = 0; i < deckHolderIcons.Length; i++)
            {
                bool isFull = MeetRequirements(_deckService.GamerDecks[i]);
                deckHolderIcons[i].Init(i, this.StageInfo, isFull, OnSelectButton);
                deckHolderIcons[i].UnSelect();
            }

            // Deck choice order: keep the current deck if it qualifies, else the first qualifying
            // deck, else disable the battle button. For example, with decks [not full, full, full]
            // and current index 0, index 1 is selected. Initialization passes saveSelection false,
            // while taps from the player pass true.
            if (MeetRequirements(_deckService.GamerDecks[_deckService.GetCurrentDeckIndex()]))
            {
                SelectDeck(_deckService.GetCurrentDeckIndex(), false);
            }
            else
            {
                int firstAvailableIndex = System.Array.FindIndex(_deckService.GamerDecks, (IGamerDeck x) => MeetRequirements(x));

                if (firstAvailableIndex != -1)
                {
                    SelectDeck(firstAvailableIndex, false);
                }
                else
                {
                    var battleButtonComponent = battleButton.GetComponent<Button>();
                    if (battleButtonComponent != null)
                    {
                        battleButtonComponent.interactable = false;
                    }
                }
            }

            _tutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.READY_FOR_BATTLE);
        }

        public override IEnumerator Load()
        {
            while (!playerCardView.CardPortraitReady && opponentCardView.CardPortraitReady)
            {
                yield return null;
            }

            // Waits for the strategy's own Load coroutine to finish before this Load completes.
            yield return StartCoroutine(CurrentBattlePrepPrepStrategy.Load());
        }

        private void InitializeBattlePrepStrategy()
        {
            // The strategy controller gets this controller so strategies can use the exposed
            // properties; it is rebuilt on every Initialize.
            battlePrepStrategyController = new BattlePrepStrategyController(this);

            CurrentBattlePrepPrepStrategy.Initialize();
        }

        public void CreatePvpEventHandler()
        {
            // The factory builds the handler around this controller, so PvP events come back
            // through SetPvpFound, SetPvpCancelled and GoToBattleScene.
            _pvpService.SetPvpEventHandler(_pvpEventHandlerFactory.CreatePvpEventHandler(this));
        }

        #endregion

        #region Loader

        public void GoToPveLoadingPhase()
        {
            loadingType = LoadingType.FullScreen;
            _loadingService.StartLoading(loadingType);
        }

        public void GoToPvpLoadingPhase()
        {
            // PvP uses a spinner with a text and a GoBack callback, and locks it; ExitLoadingPhase
            // unlocks it before stopping.
            loadingType = LoadingType.SimpleSpinner;
            _loadingService.StartLoading(loadingType, _localizationService.GetStringForKey("loc_pvp_loading_text"), GoBack);
            _loadingService.LockLoading(true);
        }

        public void ExitLoadingPhase(LoadingSystemType loadingSystemType = LoadingSystemType.All)
        {
            // Resetting to None afterwards makes repeated calls harmless, since only the first one
            // stops the indicator.
            if (loadingType != LoadingType.None)
            {
                _loadingService.LockLoading(false);
                _loadingService.StopLoading(loadingType, loadingSystemType);
            }

            loadingType = LoadingType.None;
        }

        #endregion

        #region Battle Prep Button

        public void OnBattleClicked()
        {
            if (CurrentState != BattlePrepState.PREPARING)
            {
                return;
            }
            // Blocks the info popup once a start is attempted; only Initialize clears this again.
            InfoButton.BlockClick = true;

            var currentDeck = _deckService.CurrentDeck;
            // The popup appears only if the given tutorial step is completed, the deck has spare
            // skill points, no tutorial is running and the gamer has no stage in progress (StageId
            // 0). The popup then offers StartBattle or GoToEditDeck.
            if (_tutorialService.HasPlayerCompletedStep(201010)
                && currentDeck.UsedSkillPoints < _deckService.GetMaxSkillPoints()
                && !_tutorialService.IsRunningTutorial
                && CurrentGamer.Stage.StageId == 0)
            {
                var unusedSkillPointsPopup = _popupRequestService.GetUnusedSkillPointsPopup("UnusedSkillPointsPopup", StartBattle, GoToEditDeck);
                _popupService.Push(unusedSkillPointsPopup, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
            }
            else
            {
                StartBattle();
            }
        }

        private void StartBattle()
        {
            // Leaves the tutorial phase entered in Initialize and moves to FINDING before the
            // strategy starts, so the close, edit and battle buttons are already locked.
            _tutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.READY_FOR_BATTLE);
            SetState(BattlePrepState.FINDING);
            CurrentBattlePrepPrepStrategy.OnBattleClicked();
        }
        #endregion

        #region Pvp Events

        public void SetPvpFound(IPvpChannel enemyChannel)
        {
            //Stop Loading
            ExitLoadingPhase();

            //Set Image
            if (enemyChannel != null && enemyChannel.Stats != null)
            {
                long bossID = enemyChannel.Stats.LeaderId;

                //Update Card
                opponentCardView.UpdateView(bossID);
            }

            // Registers the clip in the audio cache before playing it.
            Singleton<AudioCacheManager>.instance.RegisterSingleAudioClip(AudioTrigger.Opponent_found);
            AudioTrigger.Opponent_found.PlaySfx();

            battlePrepOpponentGuildController.Initialize(enemyChannel);

            battlePrepOpponentGuildTierController.Initialize(enemyChannel);

            battlePrepOpponentLeaderCardController.Initialize(enemyChannel);

            if (livePlayerLabel != null)
            {
                // The live-player label is shown only for a human opponent, not a bot.
                livePlayerLabel.SetActive(!enemyChannel.IsBot);
            }

            if (header != null)
            {
                header.SetActive(false);
            }
        }

        public void SetEnemyCard(long enemyID)
        {
            //Update Card
            opponentCardView.UpdateView(enemyID);

            battlePrepOpponentLeaderCardController.Initialize(enemyID);
        }

        public void SetPvpCancelled()
        {
            // A cancel while CANCELLING was requested, so it simply exits; in any other state the
            // cancel is unexpected and the player gets an error popup whose OK also exits.
            if (CurrentState == BattlePrepState.CANCELLING)
            {
                ExitBattle();
            }
            else
            {
                ShowErrorPopup(_localizationService.GetStringForKey("pvp_cancel_error_title"), _localizationService.GetStringForKey("pvp_cancel_error_desc"));
            }
        }

        public void GoToBattleScene()
        {
            // Guards against a second hand-off if the event arrives twice; only the first call
            // reaches the strategy.
            if (CurrentState == BattlePrepState.READY)
            {
                return;
            }
            SetState(BattlePrepState.READY);
            CurrentBattlePrepPrepStrategy.GoToBattleScene();
        }

        public void ProcessError(IErrors error)
        {
            // PvP errors show a generic popup that exits on OK, guild war errors exit after the
            // error controller handles them, and all other errors use the action chosen by code.
            if (PvpErrors.IsPvpError(error.ErrorCode))
            {
                ShowErrorPopup(_localizationService.GetStringForKey("pvp_running_error_title"), _localizationService.GetStringForKey("pvp_running_error_desc"));
            }
            else if (PvpErrors.IsGuildWarError(error.ErrorCode))
            {
                _errorController.ProcessError(error, ExitBattle);
            }
            else
            {
                _errorController.ProcessError(error, GetErrorDefaultActionByCode(error.ErrorCode));
            }
        }

        private System.Action GetErrorDefaultActionByCode(int errorCode)
        {
            System.Action action = null;
            // Only one listed code gets a real follow-up (kicking the player out of the stage);
            // every other code gets an empty action, so the callback is never null.
            switch (errorCode)
            {
                case 1013001:
                    action = KickoutStage;
                    break;
                default:
                    action = () => { };
                    break;
            }

            return action;
        }

        private void KickoutStage()
        {
            // The response is ignored; the player is sent home whatever the result.
            StageService.KickoutStage((BaseResponse response) =>
            {
                GoToHome();
            });
        }

        private void OnSelectButton(int index)
        {
            // Tapping the deck that is already selected does nothing, which avoids unselecting and
            // reselecting it.
            if (index == _deckService.GetCurrentDeckIndex())
            {
                return;
            }

            // Unselects the old icon while the service still reports the old index; SelectDeck
            // then moves the index.
            deckHolderIcons[_deckService.GetCurrentDeckIndex()].UnSelect();

            SelectDeck(index, true);
        }

        public void SelectDeck(int index, bool saveSelection)
        {
            _deckService.SetCurrentDeckIndex(index, saveSelection);

            // Highlights the index read back from the service after the update, rather than the
            // argument.
            deckHolderIcons[_deckService.GetCurrentDeckIndex()].Select();

            var bossID = _deckService.GamerDecks[index].GetLeaderId();

            playerCardView.UpdateView(bossID);

            // Reinitialized after the portrait update so the leader card matches the newly
            // selected deck.
            battlePrepPlayerLeaderCardController.Initialize();
        }

        public bool MeetRequirements(IGamerDeck gamerDeck)
        {

            // While a tutorial runs, every deck qualifies, even one that is not full.
            bool isFull = gamerDeck.IsFull || _tutorialService.IsRunningTutorial;
            return (isFull);
        }

        public void GoToEditDeck()
        {
            if (CurrentState != BattlePrepState.PREPARING)
            {
                return;
            }

            // A stage in progress (non-zero StageId) blocks deck editing and instead offers to
            // continue that battle.
            if (CurrentGamer.Stage != null && CurrentGamer.Stage.StageId != 0)
            {
                var battleInProgressPopup = _popupRequestService.GetBattleInProgressErrorPopup(ContinueBattle);
                _popupService.Push(battleInProgressPopup, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
                
            }
            else
            {
                bool goBackToPreparingScene = true;
                bool removeCurrentScene = true;
                bool characterDetailsPopupOpened = false;
                // The named locals label the positional arguments of the deck scene request.
                // Together with Disable, they keep this scene on the stack and disabled so the
                // player can come back to it, carrying the current deck index and class boost.
                var sceneParams = _sceneRequestService.BuildSceneRequestModel<DecksSceneRequestModel>("DeckScene", goBackToPreparingScene, removeCurrentScene, characterDetailsPopupOpened, _deckService.GetCurrentDeckIndex(), currentClassBoost);
                sceneParams.actionOnCurrentScene = ActionOnCurrentScene.Disable;
                _screenNavigationService.Push(sceneParams, LoadingType.TimeBasedSpinnerOverlay);
            }

        }

        public void ContinueBattle()
        {
            // Resumes the stage in progress through the bridge scene as a PVE battle.
            _screenNavigationService.Push(_sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants.BattleType.PVE), LoadingType.FullScreen);
        }

        public void GoBack()
        {
            CurrentBattlePrepPrepStrategy.GoBack();
        }

        public void ShowErrorPopup(string errorTitle, string errorMessage)
        {
            // Stops any indicator first so the popup is not covered; pressing OK runs ExitBattle.
            ExitLoadingPhase();
            PopupRequestModel popupModel = _popupRequestService.GetSimpleOKErrorPopup("StandardPopup", errorTitle, errorMessage, ExitBattle);
            _popupService.Push(popupModel, LoadingType.TimeBasedSpinnerOverlay, false, true, null);
        }

        private void GoToHome()
        {
            HomeSceneRequestModel sceneParams = _sceneRequestService.BuildSceneRequestModel<HomeSceneRequestModel>("HomeScene");
            _screenNavigationService.Push(sceneParams, BridaFen.Pulse.App.LoadingModule.LoadingType.FullScreen);
        }

        public void ExitBattle()
        {
            // Clears the loading state before the strategy leaves, so no spinner remains.
            ExitLoadingPhase();
            CurrentBattlePrepPrepStrategy.ExitBattle();
        }

        public void SetClassBoost(long worldID, ClassBoostConstants.GameType battleType)
        {
            currentClassBoost = _classBoostService.GetClassBoost(worldID, battleType);
            // The boost is stored even when no multi-class boost controller is assigned.
            if(multiClassBoostController != null)
                multiClassBoostController.Initialize(currentClassBoost);
        }

        #endregion
    }
}
