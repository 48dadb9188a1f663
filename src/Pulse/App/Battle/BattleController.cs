/*
 * Runs one battle scene in Unity. It holds controllers assigned in the inspector and services
 * injected by Zenject, and exposes both so that the phase, animation, input and strategy helpers
 * built with a reference to it can reach them. Initialize is a coroutine that spreads setup over
 * several frames. After that the phase controller drives the battle and mostly calls back into the
 * public methods here. Most UI calls are routed to the strategy chosen by BattleModel.battleType.
 * Popups go through one queued opener that first closes the tracked pause and error popups, and
 * the exit paths clean up references before handing over to the strategy or to navigation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Chat.Domain.Models;
using BridaFen.Chat.Domain.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Infrastructure.SessionStorage.Services;
using BridaFen.MVP.Popups.Base;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.Infrastructure.Services.GeneralThreadPoolModule;
using BridaFen.Pulse.Presentation.Views.BattleModule;
using BridaFen.Pulse.StoreAchievementDataModule.Services;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using BattleConstants = BridaFen.Pulse.Domain.BattleModule.Constants.BattleConstants;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.ErrorController;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Pvp;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Domain.PvpModule.Services;

namespace BridaFen.Pulse.App.Battle
{
	/// <summary>
	/// A scene component that must be started through the Initialize coroutine. Until it has run,
	/// the strategy and input controllers are unset, so methods that route through
	/// GetCurrentBattleStrategy or GetCurrentInputStrategy need it to have finished those steps.
	/// </summary>
	public class BattleController : MonoBehaviour
	{
		/// <summary>
		/// Owns the overlay, autoplay, forfeit, opponent info and mulligan button widgets. Awake
		/// uses it first, so it must be assigned in the scene.
		/// </summary>
		[SerializeField]
		private BattleUIController battleUIController;

		[SerializeField]
		private BackgroundController backgroundController;

		/// <summary>
		/// Source of the per-team deck controllers, the initial board, the mulligan view and the
		/// cut-in, camera and shaker controllers returned by the getters below.
		/// </summary>
		[SerializeField]
		private BattleSceneProperties battleSceneProperties;

		/// <summary>
		/// Drives the phase sequence. SwitchPhase here moves the battle to INTRO, ABANDON,
		/// TIMEOUT_PVP or BATTLE_END.
		/// </summary>
		[SerializeField]
		private PhaseController phaseController;

		[SerializeField]
		private BattleStageEventHandlerController stageEventHandlerController;

		[SerializeField]
		private AnimationHandlerController animationHandlerController;

		[SerializeField]
		private CardAnimationHelper cardAnimationHelper;

		[SerializeField]
		private BattleCaptureView captureView;

		/// <summary>
		/// Not serialized. Initialize adds a BattleAnimationController component at runtime and
		/// stores it here.
		/// </summary>
		private IBattleAnimationController battleAnimationController;

		/// <summary>
		/// The injected fields are filled by Zenject. Most are exposed again as read-only
		/// properties below, for helpers that only hold a reference to this controller.
		/// </summary>
		[Inject]
		private ILocalizationService _localizationService;

		[Inject]
		private IChatProviderService _chatProviderService;

		[Inject]
		private ISessionStorageService _sessionStorageService;

		[Inject]
		private ILocalStorageService _localStorageService;

		[Inject]
		private BattleBoardFactory _battleBoardFactory;

		[Inject]
		private BeamOfLightFactory _beamOfLightFactory;

		[Inject]
		private IKeyValueService _keyValueService;

		/// <summary>
		/// Used for the guild chat send, so that wait loop runs on a coroutine from the factory
		/// rather than on this component's StartCoroutine.
		/// </summary>
		[Inject]
		private CoroutineFactory _coroutineFactory;

		[Inject]
		private ILoadingService _loadingService;

		/// <summary>
		/// Created in InitializeInput and set to null in CleanBattleReferences.
		/// GetCurrentInputStrategy reads from it.
		/// </summary>
		private InputStrategyController inputStrategyController;

		/// <summary>
		/// Created once in InitializeBattleStrategy. GetCurrentBattleStrategy looks the strategy up
		/// in it on every call.
		/// </summary>
		private BattleStrategyController battleStrategyController;

		[Inject]
		private IBattleService _battleService;

		[Inject]
		private IBankService _bankService;

		[Inject]
		private ICharacterService _characterService;

		[Inject]
		private IDataModelService _dataModelService;

		[Inject]
		private IPopupRequestService _popupRequestService;

		[Inject]
		private IPopupService _popupService;

		[Inject]
		private IScreenNavigationService _screenNavigationService;

		[Inject]
		private IPurchaseInfoFactory _purchaseInfoFactory;

		[Inject]
		private IBattleAnimationService _battleAnimationService;

		[Inject]
		private ITutorialBattlePhaseDispatchService _tutorialBattlePhaseDispatchService; 

		[Inject]
		private ITutorialService _tutorialService;

		[Inject]
		private IErrorController _errorController;

		[Inject]
		private ISceneRequestService _sceneRequestService;

		[Inject]
		private IWorldMapService _worldMapService;

		[Inject]
		private IRateGameService _rateGameService;

		[Inject]
		private IGamerService _gamerService;

		[Inject]
		private IStoreAchievementDataService _storeAchievementService;

		[Inject]
		private IGeneralThreadPoolService _generalThreadPoolService;

		[Inject]
		private IClassBoostService _classBoostService;

		[Inject]
		private IErrorReporterService _errorReporterService;

		[Inject]
		private IDeckService _deckService;

		[Inject]
		private IPvpService _pvpService;

		/// <summary>
		/// Builds the handler that CreatePvpEventHandler registers with the PVP service.
		/// CleanBattleReferences removes it again through ResetPvpEventHandler.
		/// </summary>
		[Inject]
		private IPvpEventHandlerFactory _pvpEventHandlerFactory;
		
		
		public BattleUIController BattleUIController => battleUIController;

		public BackgroundController BackgroundController => backgroundController;

		public AnimationHandlerController AnimationHandlerController => animationHandlerController;

		public CardAnimationHelper CardAnimator => cardAnimationHelper;

		/// <summary>
		/// Set only through UpdateBoard, which also points both deck controllers at the new board
		/// and may destroy the previous one.
		/// </summary>
		public BoardController CurrentBoardController { get; private set; }

		public BattleCaptureView CaptureView => captureView;

		/// <summary>
		/// Its battleType selects the active battle strategy, and LoadBattle hands its dataObject
		/// to the battle handler.
		/// </summary>
		public BattleSceneModel BattleModel { get; set; }

		public IBattleAnimationController BattleAnimationController => battleAnimationController;

		public ILocalizationService LocalizationService => _localizationService;

		public ISessionStorageService SessionStorageService => _sessionStorageService;

		public ILocalStorageService LocalStorageService => _localStorageService;

		/// <summary>
		/// Reads a stored integer that defaults to 1, so a missing key counts as best quality and
		/// only a stored 0 turns it off.
		/// </summary>
		public bool BestQualityGraphics => _localStorageService.GetInt("AUTO_BEST_QUALITY_LEVEL", 1) != 0;

		public BattleBoardFactory BattleBoardFactory => _battleBoardFactory;

		public BeamOfLightFactory BeamOfLightFactory => _beamOfLightFactory;

		public IKeyValueService KeyValueService => _keyValueService;

		public ILoadingService LoadingService => _loadingService;

		/// <summary>
		/// Set by the battle strategy during InitializeInput, and used as the key in
		/// GetCurrentInputStrategy.
		/// </summary>
		public InputStrategyType CurrentInputStrategyType { get; set; }

		public IBattleService BattleService => _battleService;

		public IBankService BankService => _bankService;

		public ICharacterService CharacterService => _characterService;

		public IDataModelService DataModelService => _dataModelService;

		public IPopupRequestService PopupRequestService => _popupRequestService;

		public IPopupService PopupService => _popupService;

		public IScreenNavigationService ScreenNavigationService => _screenNavigationService;

		public IPurchaseInfoFactory PurchaseInfoFactory => _purchaseInfoFactory;

		public IBattleAnimationService BattleAnimationService => _battleAnimationService;

		public ITutorialBattlePhaseDispatchService TutorialBattlePhaseDispatchService => _tutorialBattlePhaseDispatchService;

		public ITutorialService TutorialService => _tutorialService;

		public IErrorController ErrorController => _errorController;

		public ISceneRequestService SceneRequestService => _sceneRequestService;

		public IWorldMapService WorldMapService => _worldMapService;

		public IRateGameService RateGameService => _rateGameService;

		public IGamerService GamerService => _gamerService;

		public IStoreAchievementDataService StoreAchievementService => _storeAchievementService;

		public IGeneralThreadPoolService GeneralThreadPoolService => _generalThreadPoolService;

		/// <summary>
		/// Resolved on every read and not cached. It takes the player deck controller's
		/// ClassBoostId and asks the class boost service for the matching boost.
		/// </summary>
		public IClassBoost BattleClassBoost {
			get
			{
				var battleDeckController = GetDeckController();
				var classBoost = _classBoostService.GetClassBoostById(battleDeckController.ClassBoostId);

				return classBoost;
			}
		}

		public IErrorReporterService ErrorReporterService => _errorReporterService;

		public MulliganPhaseViewController MulliganPhaseViewController => battleSceneProperties.GetMulliganPhaseViewController();

		/// <summary>
		/// Set to true only by ForceEndBattle. IsBattleFinishedForced also requires the battle
		/// service to report the battle as finished.
		/// </summary>
		private bool WasBattleFinishForced { get; set; }

		/// <summary>
		/// Runs battle handler setup again with the same model. RestartBattleLogic calls this after
		/// resetting the decks and the board.
		/// </summary>
		public void ReloadBattle() => LoadBattle(BattleModel);

		/// <summary>
		/// Set by HandleBattleResultPopupOpened once the result popup opens, and cleared by
		/// CloseBattleResultPopup. The result phases wait for it to become non-null.
		/// </summary>
		public BattleResultPopupController CurrentBattleResultPopupController { get; private set; }

		/// <summary>
		/// Starts false, and SetRegionClear is the only place that sets it.
		/// </summary>
		public bool RegionIsClear { get; private set; } = false;

		public int CurrentAffinityAdvantageCount { get; set; }

		public CharacterConstants.Affinity GetAffinityAdvantageTo(CharacterConstants.Affinity affinity) => _characterService.GetAffinityAdvantageTo(affinity);

		#region Unity events->
		/// <summary>
		/// Shows the overlay as soon as the component wakes. LoadBackground is the method here that
		/// starts hiding it again.
		/// </summary>
		private void Awake()
		{
			battleUIController.SetOverlayVisible(true);
		}

		/// <summary>
		/// Each yield return null lets a frame pass between groups of steps. The order matters. The
		/// PVP handler and BattleModel come first. The animation controllers need this controller.
		/// The initial board is made current before LoadBattle sets up the battle handler. The
		/// battle strategy must exist before InitializeInput and SetWaveText, since both call
		/// GetCurrentBattleStrategy.
		/// </summary>
		public IEnumerator Initialize(BattleSceneModel battleModel)
		{
			ValidateReferences();
			CreatePvpEventHandler();
			
			BattleModel = battleModel;
			SubscribeToAutoplayToggleEvent();

			yield return null;

			// VFX created by the animation service are parented under this object.
			_battleAnimationService.VFXPoolParent = transform;
			animationHandlerController.Initialize(this);
			// Added as a component at runtime rather than wired in the inspector, then given this
			// controller.
			battleAnimationController = gameObject.AddComponent<BattleAnimationController>();
			battleAnimationController.Initialize(this);

			yield return null;

			phaseController.Initialize(this);
			stageEventHandlerController.Initialize(this);

			// Points both deck controllers at the scene's initial board and makes it current
			// before any battle data is loaded.
			UpdateBoard(battleSceneProperties.GetInitialBoardController());

			yield return null;

			LoadBattle(battleModel);
			InitializeBattleStrategy();
			InitializeInput();

			yield return null;

			SetWaveText();

			yield return null;

			// The last setup step copies the difficulty of the gamer's current stage into the
			// world map service.
			WorldMapService.CurrentDifficulty = GamerService.GetCurrentStage().Difficulty;
		}

		private void CreatePvpEventHandler()
		{
			_pvpService.SetPvpEventHandler(_pvpEventHandlerFactory.CreatePvpEventHandler(this));
		}

		/// <summary>
		/// Needs a battle handler, so LoadBattle must have run. When a background controller is
		/// assigned, it waits for the background the handler names. The overlay fade is then
		/// started without waiting for it. Without a background controller the overlay still fades.
		/// </summary>
		public IEnumerator LoadBackground()
		{
			if (backgroundController != null)
			{
				var backgroundID = _battleService.GetCurrentBattleHandler().BackgroundId;
				yield return backgroundController.LoadBackgroundWithId(backgroundID);
			}
			StartCoroutine(battleUIController.HideOverlay(BattleAnimationTimes.Instance.Overlay_fade_duration));
		}

		private void InitializeBattleStrategy()
		{
			// The strategy controller gets this controller so its strategies can call back into
			// it.
			battleStrategyController = new BattleStrategyController(this);

			var playerBattleDeckController = GetDeckController(BattleConstants.Team.Player);
			// OnShowStatsTray now drives SetPlayerPileState, so the strategy's pile state follows
			// the stats tray, inverted.
			playerBattleDeckController.OnShowStatsTray += SetPlayerPileState;
		}

		private void InitializeInput()
		{
			// The strategy chooses the input type first, so CurrentInputStrategyType is set before
			// the InputStrategyController is built.
			GetCurrentBattleStrategy().SetCurrentInputStrategyType();

			inputStrategyController = new InputStrategyController(this);
		}

		private void SetWaveText()
		{
			GetCurrentBattleStrategy().SetWaveText();
		}

		#endregion

		#region Public methods ->
		public void UpdateBattleState(IGamerBattleSessionLong gamerBattleSessionLong)
		{
			_battleService.UpdateBattleState(gamerBattleSessionLong);
		}

		public void StartBattle()
		{
			// With session autoplay on, sleep is disabled (NeverSleep). Otherwise the system
			// timeout applies.
			EnableScreenSleep(!IsSessionAutoPlayOn());
			phaseController.SwitchPhase((int) Phase.INTRO);
		}

		/// <summary>
		/// Inverts its argument. A stats tray value of true passes false to the strategy.
		/// </summary>
		public void SetPlayerPileState(bool state) => GetCurrentBattleStrategy().SetPlayerPileState(!state);

		public void SetPileForSelection() => GetCurrentBattleStrategy().SetPileForSelection();

		public void SetPileForMulliganInit() => GetCurrentBattleStrategy().SetPileForMulliganInit();

		public void SetPileForMulliganMiddle() => GetCurrentBattleStrategy().SetPileForMulliganMiddle();

		public void SetPileForMulliganEnd() => GetCurrentBattleStrategy().SetPileForMulliganEnd();

		public void SetPileForWaveTransition() => GetCurrentBattleStrategy().SetPileForWaveTransition();

		public void UpdateTeamSpeedsBeforeMulligan(int playerSpeed, int enemySpeed) =>
			GetCurrentBattleStrategy().UpdateTeamSpeedsBeforeMulligan(playerSpeed, enemySpeed);

		public void UpdateWinningTeamMessageAfterMulligan() => GetCurrentBattleStrategy().UpdateWinningTeamMessageAfterMulligan();

		public bool UpdateTeamSpeedsAfterMulligan(int playerSpeed, int enemySpeed)
		{
			// Ties go to the player. Speeds 5 and 5 give true, and 4 against 5 gives false. The
			// value is stored before the strategy updates its display, then returned to the
			// caller.
			var playerGoesFirst = playerSpeed >= enemySpeed;
			SetPlayerGoesFirst(playerGoesFirst);
			GetCurrentBattleStrategy().UpdateTeamSpeedsAfterMulligan(playerSpeed, enemySpeed);

			return playerGoesFirst;
		}

		public bool EnemyCanDoMulligan() => GetCurrentBattleStrategy().EnemyCanDoMulligan();

		public bool IsBattleFinished() => BattleService.IsBattleFinished();

		public bool IsBattleFinishedForced() => WasBattleFinishForced && BattleService.IsBattleFinished();

		public bool IsLiveMatch() => GetCurrentBattleHandler().IsLiveMatch;

		public string GetOpponentName() => GetCurrentBattleHandler().OpponentName;

		public void ForceEndBattle()
		{
			// The forced flag is set in all cases. A popup follows only when the PVP state carries
			// an end result.
			WasBattleFinishForced = true;
			var pvpBattle = BattleService.GetCurrentBattleState() as IBattlePvpState;
			if (pvpBattle.HasEndResult)
			{
				string title = string.Empty;
				string text = string.Empty;
				var result = pvpBattle.PvpEndResult;
				var gamerId = GamerService.GetCurrentGamer().Id;
				// The win or lose texts are chosen by whether the end result counts the current
				// gamer's id as a winner.
				if (result.GetGamerWinResult(gamerId))
				{
					title = LocalizationService.GetStringForKey("pvp_end_win_title");
					text = LocalizationService.GetStringForKey("pvp_end_win_desc");
				}
				else
				{
					title = LocalizationService.GetStringForKey("pvp_end_lose_title");
					text = LocalizationService.GetStringForKey("pvp_end_lose_desc");
				}

				// The switch to BATTLE_END happens only inside the popup's done callback, so the
				// phase changes after the popup reports it is done.
				ShowInfoPopup(title, text, true, delegate
				{
					phaseController.SwitchPhase((int) Phase.BATTLE_END);
				});
			}
		}

		public void StopBattle()
		{
			phaseController.SwitchPhase((int) Phase.ABANDON);
		}

		public void TimeoutBattle()
		{
			phaseController.SwitchPhase((int) Phase.TIMEOUT_PVP);
		}

		public void SetPlayerGoesFirst(bool playerGoesFirst)
		{
			this.playerGoesFirst = playerGoesFirst;
		}

		public void SetNextRoundTurn()
		{
			// Marks the indicator out of sync, so the next ShowTurnIndicator call plays the start
			// animation again for the side that now goes first.
			CurrentBoardController.TurnIndicatorController.InSync = false;

			// Flips the starting side each round. If the player started this round, the enemy
			// starts the next.
			playerGoesFirst = !playerGoesFirst;
		}

		public BaseBattleControllerStrategy GetCurrentBattleStrategy()
		{
			// Looked up on every call by the model's battle type. Requires
			// InitializeBattleStrategy to have run.
			var strategy = battleStrategyController.GetBattleStrategyByType(BattleModel.battleType);
			return strategy;
		}

		public BasePlayerInputStrategy GetCurrentInputStrategy()
		{
			// Looked up by CurrentInputStrategyType. Requires InitializeInput to have run.
			var strategy = inputStrategyController.GetInputStrategyByType(CurrentInputStrategyType);
			return strategy;
		}

		public IEnumerator ShowTurnIndicator()
		{
			// Already in sync means the current side's start animation has been requested, so
			// nothing is replayed.
			if (CurrentBoardController.TurnIndicatorController.InSync)
			{
				yield break;
			}

			// Set before the animation starts, so a second call made while it plays returns at
			// once.
			CurrentBoardController.TurnIndicatorController.InSync = true;

			if (playerGoesFirst)
			{
				yield return StartCoroutine(CurrentBoardController.TurnIndicatorController.ShowPlayerStartConfiguration());
			}
			else
			{
				yield return StartCoroutine(CurrentBoardController.TurnIndicatorController.ShowEnemyStartConfiguration());
			}
		}

		/// <summary>
		/// Applies the same lock flag to the player and enemy decks.
		/// </summary>
		public void EnableCardDetails(bool locked)
		{
			var playerDeckController = GetDeckController(BattleConstants.Team.Player);
			playerDeckController.EnableCardDetails(locked);

			var enemyDeckController = GetDeckController(BattleConstants.Team.Enemy);
			enemyDeckController.EnableCardDetails(locked);
		}
		#endregion

		#region Private Methods ->
		private void LoadBattle(BattleSceneModel battleModel)
		{
			// Only the battle type and data object of the model are used here.
			InitializeBattleHandler(battleModel.battleType, battleModel.dataObject);
		}

		public IBaseBattleHandler GetCurrentBattleHandler()
		{
			return _battleService.GetCurrentBattleHandler();
		}

		private void ValidateReferences()
		{
			if (!battleUIController)
			{
			}

			if (!battleSceneProperties)
			{
			}

			if (!phaseController)
			{
			}
		}

		private void InitializeBattleHandler(BattleConstants.BattleType battleType, object dataObject)
		{
			// Asks the service to create the handler for this battle type, then gives the new
			// current handler the scene's data object. Background, wave and opponent reads depend
			// on this having run.
			var setupBattleWithType = _battleService.SetupBattleWithType(battleType);

			var currentBattleHanlder = _battleService.GetCurrentBattleHandler();
			currentBattleHanlder.SetDataObject(dataObject);
		}

		public void AddPlayerSelection(int unitIndex, bool skillArmed)
		{
			_battleService.AddPlayerSelection(unitIndex, skillArmed);
		}

		public void AddOpponentSelection(int unitIndex, bool skillArmed)
		{
			_battleService.AddOpponentSelection(unitIndex, skillArmed);
		}

		public IBattleUnit GetBattleUnitByTeamAndBattleCharacterId(string teamName, int battleCharacterId)
		{
			// The team name is converted to the service's team type and then cast to
			// BattleConstants.Team before the scene lookup.
			var team = (BattleConstants.Team)_battleService.GetTeamType(teamName);

			return battleSceneProperties.GetBattleUnitByTeamAndBattleCharacterId(team, battleCharacterId);
		}

		public IBattleUnit GetBattleUnitByTeamAndBattleCharacterId(BattleConstants.Team team, int battleCharacterId)
		{
			return battleSceneProperties.GetBattleUnitByTeamAndBattleCharacterId(team, battleCharacterId);
		}

		public BattleConstants.Team GetTeamTypeWithName(string teamName)
		{
			return (BattleConstants.Team)_battleService.GetTeamType(teamName);
		}

		public void ClearDeck(BattleConstants.Team team)
		{
			var battleDeckController = GetDeckController(team);
			battleDeckController.ClearDeck();
		}

		public void PrepareDeckForReloading(BattleConstants.Team team)
		{
			var battleDeckController = GetDeckController(team);
			battleDeckController.PrepareDeckForReloading();
		}

		public void FinishPhase()
		{
			phaseController.FinishPhase();
		}

		public IEnumerator ExecuteStageEvents(IStageEvent[] stageEvents)
		{
			// Kept so a later ShowBattleResultPopupPhase can pass these events to the result popup
			// request.
			currentStageEvents = stageEvents;
			// Waits until the stage event handler has run all the events.
			yield return StartCoroutine(stageEventHandlerController.ExecuteStageEvents(stageEvents));
		}

		// Autoplay

		private void SubscribeToAutoplayToggleEvent()
		{
			// The UI toggle reports to OnAutoplayToggleEvent, which passes the change on to the
			// optional callback, session storage and screen sleep.
			battleUIController.SetupAutoplayOnToggleEvent(OnAutoplayToggleEvent);
		}

		private void OnAutoplayToggleEvent(bool autoplayOn)
		{
			// Calls the external callback first, if one is set.
			if (autoPlayToggleCallback != null) {
				autoPlayToggleCallback(autoplayOn);
			}
			// Saved under AUTOPLAY_ACTIVE_KEY so IsSessionAutoPlayOn returns it later. Sleep is
			// disabled while autoplay is on.
			SessionStorageService.Save(BattleConstants.AUTOPLAY_ACTIVE_KEY, autoplayOn);
			EnableScreenSleep(!autoplayOn);
		}

		/// <summary>
		/// Holds a single callback. A later SetupAutoplayOnToggleEvent replaces the earlier one
		/// instead of adding to it.
		/// </summary>
		private UnityAction<bool> autoPlayToggleCallback;

		public void SetupAutoplayOnToggleEvent(UnityAction<bool> toggleCallback)
		{
			autoPlayToggleCallback = toggleCallback;
		}

		public void SetAutoplayToggleState(bool autoplayOn)
		{
			battleUIController.SetAutoplayToggleState(autoplayOn);
		}

		public void SetAutoplayToggleVisible(bool visible)
		{
			GetCurrentBattleStrategy().SetAutoplayToggleVisible(visible);
		}

		public bool IsAutoplayOn()
		{
			// Reads the live UI toggle, while IsSessionAutoPlayOn reads the value saved in session
			// storage.
			return battleUIController.IsAutoplayOn();
		}

		public bool IsAutoplayVisible()
		{
			return battleUIController.IsAutoplayVisible();
		}

		public bool IsSessionAutoPlayOn()
		{
			return _sessionStorageService.GetBool(BattleConstants.AUTOPLAY_ACTIVE_KEY);
		}

		// message UI

		public bool IsOpponentInfoVisible()
		{
			return battleUIController.IsOpponentInfoVisible();
		}

		public void SetOpponentInfoVisible(bool visible)
		{
			GetCurrentBattleStrategy().SetOpponentInfoVisible(visible);
		}

		public void SetOpponentInfo()
		{
			var opponentName = GetOpponentName();
			var isLiveMatch = IsLiveMatch();
			GetCurrentBattleStrategy().SetOpponentInfo(opponentName, isLiveMatch);
		}

		public void SetOpponentThinking(bool value)
		{
			// Ignored unless the current battle handler reports a live match.
			if (IsLiveMatch())
			{
				GetCurrentBattleStrategy().SetOpponentThinking(value);
			}
		}

		public void EnableScreenSleep(bool enable)
		{
			// SystemSetting gives back the device's own timeout, and NeverSleep keeps the screen
			// on. For example, EnableScreenSleep(false) sets NeverSleep.
			int sleepTimeout = enable ? SleepTimeout.SystemSetting : SleepTimeout.NeverSleep;

			Screen.sleepTimeout = sleepTimeout;
		}

		public void SetEmoticonsVisible(bool visible)
		{
			GetCurrentBattleStrategy().SetEmoticonsVisible(visible);
		}

		// Forfeiting
		public void SetForfeitToggleVisible(bool visible)
		{
			GetCurrentBattleStrategy().SetForfeitToggleVisible(visible);
		}

		public bool IsForfeitOn()
		{
			return battleUIController.IsForfeitOn();
		}

		// Timers

		public void SetAutoPlayTimerVisible(bool visible)
		{
			GetCurrentBattleStrategy().SetAutoPlayTimerVisible(visible);
		}

		public void SetAutoPlayTimerProgress(float currentDuration, float totalDuration)
		{
			GetCurrentBattleStrategy().SetAutoPlayTimerProgress(currentDuration, totalDuration);
		}

		public void SetAutoMulliganTimerVisible(bool visible, bool autoplay)
		{
			GetCurrentBattleStrategy().SetAutoMulliganTimerVisible(visible, autoplay);
		}

		public void SetAutoMulliganTimerProgress(float currentDuration, float totalDuration)
		{
			GetCurrentBattleStrategy().SetAutoMulliganTimerProgress(currentDuration, totalDuration);
		}

		//Set Buttons State

		public void SetPauseButtonState(bool state) => GetCurrentBattleStrategy().SetPauseButtonState(state);
		public void SetTrayButtonState(bool state)
		{
			// Only the player's deck has its tray button changed.
			var battleDeckController = GetDeckController(BattleConstants.Team.Player);
			battleDeckController.SetTrayButtonState(state);
		}
		
		public void SetCaptureContainerVisible(bool visible) =>  CaptureView.SetCaptureContainerVisible(visible);

		// Battle Peek
		public void PressMulliganButton()
		{
			battleUIController.PressMulliganButton();
		}

		public void SetupMulliganButtonOnClickEvent(UnityAction buttonCallback)
		{
			battleUIController.SetupMulliganButtonOnClickEvent(buttonCallback);
		}

		public void RemoveMulliganButtonOnClickEvent()
		{
			battleUIController.RemoveMulliganButtonOnClickEvent();
		}

		// Battle Scene Components

		public WaveTransitionCutinController GetWaveTransitionCutinController()
		{
			return battleSceneProperties.GetWaveTransitionCutinController();
		}

		public BattleCameraController GetBattleCameraController()
		{
			return battleSceneProperties.GetBattleCameraController();
		}

		public SkillCutInEffectController GetSkillCutInEffectController(BattleConstants.Team teamType)
		{
			return battleSceneProperties.GetSkillCutInEffectController(teamType);
		}

		public Shaker GetMainCameraShaker()
		{
			return battleSceneProperties.GetMainCameraShaker();
		}

		public BaseUIAnimationController GetPureDominanceController(BattleConstants.Team teamType)
		{
			return battleSceneProperties.GetPureDominanceController(teamType);
		}

		public BaseUIAnimationController GetSkillLevelUpController()
		{
			return battleSceneProperties.GetSkillLevelUpController();
		}

		public BaseUIAnimationController GetSuddenDeathController()
		{
			return battleSceneProperties.GetSuddenDeathController();
		}
		
		public BaseUIAnimationController GetLeaderSkillController()
		{
			return battleSceneProperties.GetLeaderSkillController();
		}
		
		public BaseUIAnimationController GetClassBoostCutinController()
		{
			return battleSceneProperties.GetClassBoostCutinController();
		}
		
		public BaseUIAnimationController GetMulliganResultController()
		{
			return battleSceneProperties.GetMulliganResultController();
		}
		
		public BaseUIAnimationController GetEscalatingSPController()
		{
			return battleSceneProperties.GetEscalatingSPController();
		}

		public SlotController GetBoardSlotController()
		{
			// Returns the scene's default slot controller until UpdateBoard has set a current
			// board. After that it returns that board's slots.
			return CurrentBoardController == null ? battleSceneProperties.GetBoardSlotController() : CurrentBoardController.BoardSlots;
		}

		public void UpdateBoard(BoardController boardController)
		{
			// Logs a trace message with the error reporter on each board change.
			_errorReporterService.ReportMessage("> BattleController: UpdateBoard ");
			
			// Order matters here. Both deck controllers are pointed at the new board first. The
			// old board's object is destroyed only when it is flagged DestroyOnTransition, and
			// only then does the new board become current.
			var playerBattleDeckController = GetDeckController(BattleConstants.Team.Player);
			playerBattleDeckController.SetCurrentBoardController(boardController);
			var enemyBattleDeckController = GetDeckController(BattleConstants.Team.Enemy);
			enemyBattleDeckController.SetCurrentBoardController(boardController);

			if (CurrentBoardController != null && CurrentBoardController.DestroyOnTransition) {
				Destroy(CurrentBoardController.BoardGameObject);
			}

			CurrentBoardController = boardController;
		}

		public bool IsFirstWave()
		{
			return _battleService.GetCurrentBattleHandler().IsFirstWave;
		}

		public int GetCurrentWaveCount()
		{
			return _battleService.GetCurrentBattleHandler().CurrentWaveCount;
		}

		public int GetTotalWavesCount()
		{
			return _battleService.GetCurrentBattleHandler().TotalWaveCount;
		}

		public void SetMulliganBattleProgressControllerState(bool state)
		{
			GetCurrentBattleStrategy().SetMulliganBattleProgressControllerState(state);
		}

		public void UpdateMulliganBattleProgressController()
		{
			GetCurrentBattleStrategy().UpdateMulliganBattleProgressController();
		}

		public void UpdateBattleProgressController()
		{
			GetCurrentBattleStrategy().UpdateBattleProgressController();
		}

		public void SetBattleProgressControllerState(bool state)
		{
			GetCurrentBattleStrategy().SetBattleProgressControllerState(state);
		}

		public void UpdateDecks(bool isBattleFinished)
		{
			// Refreshes the cards of both hands in place, player then enemy, without replacing
			// them.
			UpdateHand(false, isBattleFinished);
			UpdateHand(false, isBattleFinished, BattleConstants.Team.Enemy);
		}

		public void ProcessEnemyMulliganDeck() {
			// Replaces the enemy hand cards rather than updating them, passing in whether the
			// battle has finished.
			UpdateHand(true, IsBattleFinished(), BattleConstants.Team.Enemy);
		}

		private void UpdateHand(bool replace, bool isBattleFinished,
			BattleConstants.Team team = BattleConstants.Team.Player)
		{
			// Each HandCards entry is a battle character key, and 0 marks an empty slot that is
			// skipped. The key finds its character in BattleCharacters. With replace set, the card
			// at that slot index is swapped; otherwise it is updated by key. For example,
			// HandCards {12, 0, 7} touches slots 0 and 2 only.
			var battleTeam = BattleService.GetCurrentTeamWithTeamType(team);
			var battleDeckController = GetDeckController(team);

			for (int handCardIndex = 0; handCardIndex < battleTeam.Deck.HandCards.Length; handCardIndex++) {
				if (battleTeam.Deck.HandCards[handCardIndex] == 0) {
					continue;
				}

				if (replace) {
					battleDeckController.ReplaceHandCard(battleTeam.Deck.HandCards[handCardIndex], handCardIndex,
						battleTeam.BattleCharacters[battleTeam.Deck.HandCards[handCardIndex]], isBattleFinished);
				}
				else {
					battleDeckController.UpdateHandCard(battleTeam.Deck.HandCards[handCardIndex],
						battleTeam.BattleCharacters[battleTeam.Deck.HandCards[handCardIndex]], isBattleFinished);
				}
			}
		}

		public IEnumerator LoadHandBattleUnits(
			BattleConstants.Team team = BattleConstants.Team.Player, bool reuseExistingHand = false)
		{
			// The deck controller builds its hand from the service's current team.
			// reuseExistingHand is passed straight through.
			var battleTeam = _battleService.GetCurrentTeamWithTeamType(team);

			yield return StartCoroutine(GetDeckController(team).InitializeDeck(battleTeam, reuseExistingHand));
		}

		public List<IBattleUnit> GetAllHandBattleUnits()
		{
			var handBattleUnits = new List<IBattleUnit>();
			// Player units come first, then enemy units, each in its dictionary's value order.
			handBattleUnits.AddRange(GetDeckController(BattleConstants.Team.Player).HandBattleUnits.Values);
			handBattleUnits.AddRange(GetDeckController(BattleConstants.Team.Enemy).HandBattleUnits.Values);
			return handBattleUnits;
		}

		public Dictionary<int, IBattleUnit> GetHandBattleUnits(BattleConstants.Team team)
		{
			return GetDeckController(team).HandBattleUnits;
		}

		public BattleDeckController GetDeckController(BattleConstants.Team team = BattleConstants.Team.Player)
		{
			// With no argument this returns the player's deck controller.
			return battleSceneProperties.GetBattleDeckController(team);
		}

		// Server actions

		public void CompleteBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			// The callbacks go straight to the battle service. T is the response type that the
			// service returns to successCallback.
			_battleService.CompleteBattle<T>(successCallback, onErrorCallback);
		}

		public void RefreshBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			_battleService.RefreshBattle<T>(successCallback, onErrorCallback);
		}

		public void RefreshBattleState<T>(Action<T> successCallback, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			_battleService.RefreshBattleState<T>(successCallback, onErrorCallback);
		}

		public void RetreatBattle<T>(Action<T> successCallback, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
		{
			// Called a retreat here, but it calls the service's ForfeitBattle.
			_battleService.ForfeitBattle<T>(successCallback, onErrorCallback);
		}

		public void SendGuildChatMessage(string messageContents, bool filterProfanity, ChatMessageExtraData data)
		{
			// Started on the coroutine factory rather than this component's StartCoroutine.
			_coroutineFactory.StartCoroutine(WaitForChatAvailableAndSendGuildChatMessage(messageContents, filterProfanity, data));
		}

		private IEnumerator WaitForChatAvailableAndSendGuildChatMessage(string messageContents, bool filterProfanity, ChatMessageExtraData data)
		{
			// Polls once a frame until the chat user is connected, with no time limit.
			while (!_chatProviderService.IsUserConnected()) {
				yield return null;
			}
			if (!_chatProviderService.OnGuildChannel) { // Surely true at this point, but just to be extra safe.
				yield break;
			}
			// Reached only while the guild channel is active. Otherwise the message is not sent.
			_chatProviderService.Submit(messageContents, filterProfanity, data);
		}

		// Battle Result Popup

		private IStageEvent[] currentStageEvents;
		/// <summary>
		/// Tracks the pause-type popups, both the pause menu and card details, so that
		/// ClosePausePopup can close them.
		/// </summary>
		private IPopupController currentPausePopupController;
		/// <summary>
		/// Set by HandleErrorPopupOpened and closed by CloseErrorPopup.
		/// </summary>
		private IPopupController currentErrorController;
		/// <summary>
		/// True when the player acts first in the current round. Set after the mulligan and flipped
		/// by SetNextRoundTurn.
		/// </summary>
		private bool playerGoesFirst;

		/// <summary>
		/// Opens the result popup only if none is tracked yet, then enters the tutorial
		/// BATTLE_RESULTS phase and runs the strategy's result phase for this event type. A second
		/// call reuses the popup that is already open.
		/// </summary>
		public IEnumerator ShowBattleResultPopupPhase(StageConstants.StageEventType eventType)
		{
			EnableScreenSleep(true);

			if (CurrentBattleResultPopupController == null)
			{
				// Clears the opponent thinking indicator before the popup opens.
				StopLongWaitLoading();
				var currentBattleResultRequestModel = _popupRequestService.GetBattleResultPopup("BattleResultPopup", currentStageEvents);
				StartCoroutine(AttemptOpenPopup(currentBattleResultRequestModel, HandleBattleResultPopupOpened));
				// Waits a frame at a time until the opened popup's controller has been stored as a
				// BattleResultPopupController.
				while (CurrentBattleResultPopupController == null)
				{
					yield return null;
				}
			}

			TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.BATTLE_RESULTS);
			yield return StartCoroutine(GetCurrentBattleStrategy().InitBattleResultPhase(eventType));
		}


		/// <summary>
		/// Waits for the balance sync to report success or failure. On failure, the error
		/// controller's callback starts this coroutine again from the top, which retries the sync,
		/// and this run stops. On success it leaves the tutorial results phase, shows the
		/// stage-complete step only when the response has persuade characters and a result popup is
		/// open, and then goes to GoToBattleResultPopupFinalAction in either branch.
		/// </summary>
		public IEnumerator ShowBattleResultPopupFinalPhase(IStageCompleteResponse stageCompleteResponse)
		{
			bool ready = false;
			IErrors syncError = null;
			// Both callbacks set ready, but only the error callback records the error. The loop
			// below waits for either one.
			BankService.SyncEVBERABalance(balance =>
			{
				ready = true;
			}, error =>
			{
				ready = true;
				syncError = error;
			});
			while (ready == false)
			{
				yield return null;
			}

			if (syncError != null)
			{
				ErrorController.ProcessError(syncError, () =>
				{
					StartCoroutine(ShowBattleResultPopupFinalPhase(stageCompleteResponse));
				}, ErrorConstants.ErrorAction.NONE);
				yield break;
			}

			EnableScreenSleep(true);

			TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.BATTLE_RESULTS);

			if (stageCompleteResponse != null && stageCompleteResponse.PersuadeCharacters.Length > 0 && CurrentBattleResultPopupController != null)
			{
				yield return StartCoroutine(CurrentBattleResultPopupController.InitStageCompletePhase(stageCompleteResponse, true));
				yield return StartCoroutine(GoToBattleResultPopupFinalAction());
			}
			else
			{
				yield return StartCoroutine(GoToBattleResultPopupFinalAction());
			}
		}

		/// <summary>
		/// Kept across calls. It is rebuilt only when it is missing or when either stored power is
		/// 0. For example, a stored pair of (1200, 0) is replaced, while (1200, 900) is kept for
		/// later result popups.
		/// </summary>
		private DeckPowerState deckPowerState;

		/// <summary>
		/// PVP version of the result flow. If no popup is tracked, it opens one with the end result
		/// and the deck powers. It then runs the strategy's result phase with event type NONE, and
		/// ends with the final action and the exit.
		/// </summary>
		public IEnumerator ShowPvpBattleResultPopupPhase(IPvpEndResult pvpEndResult)
		{
			EnableScreenSleep(true);

			if (CurrentBattleResultPopupController == null)
			{
				StopLongWaitLoading();
				var playerDeckPower = GetDeckController(BattleConstants.Team.Player).DeckPower;
				var enemyDeckPower = GetDeckController(BattleConstants.Team.Enemy).DeckPower;
				if (deckPowerState == null || deckPowerState.EnemyDeckPower == 0 || deckPowerState.PlayerDeckPower == 0)
				{
					deckPowerState = new DeckPowerState(playerDeckPower, enemyDeckPower);
				}
				var currentBattleResultRequestModel = _popupRequestService.GetBattleResultPopup("BattleResultPopup", pvpEndResult, deckPowerState);
				StartCoroutine(AttemptOpenPopup(currentBattleResultRequestModel, HandleBattleResultPopupOpened));
				while (CurrentBattleResultPopupController == null)
				{
					yield return null;
				}
			}

			yield return StartCoroutine(GetCurrentBattleStrategy().InitBattleResultPhase(StageConstants.StageEventType.NONE));
			yield return StartCoroutine(GoToBattleResultPopupFinalAction());
		}

		private IEnumerator GoToBattleResultPopupFinalAction()
		{
			// When a popup is open, its final action step runs first. The battle is exited in
			// either case.
			if (CurrentBattleResultPopupController != null)
			{
				yield return StartCoroutine(CurrentBattleResultPopupController.InitStageFinalActionPhase(true));
				ExitBattle();
			}
			else
			{
				ExitBattle();
			}
		}

		public void CloseBattleResultPopup()
		{
			if (CurrentBattleResultPopupController != null)
			{
				CurrentBattleResultPopupController.Close();
			}
			// Cleared even when it was already null, so a later result phase opens a new popup.
			CurrentBattleResultPopupController = null;
		}

		public void CloseErrorPopup()
		{
			if (currentErrorController != null)
			{
				currentErrorController.Close();
			}
			// Cleared after closing, so AttemptOpenPopup will not close the same popup twice.
			currentErrorController = null;
		}

		public void SetRegionClear()
		{
			RegionIsClear = true;
		}

		/// <summary>
		/// Resets in this order: close the popups, move the initial board back to its stored
		/// position, prepare both decks for reload, make the initial board current, then reload the
		/// battle handler with the same model.
		/// </summary>
		public void RestartBattleLogic()
		{
			EnableScreenSleep(true);

			CloseBattleResultPopup();
			ClosePausePopup();

			battleSceneProperties.GetInitialBoardController().BoardTransform.position =
				battleSceneProperties.InitialBoardTransform.position;

			PrepareDeckForReloading(BattleConstants.Team.Enemy);
			PrepareDeckForReloading(BattleConstants.Team.Player);

			UpdateBoard(battleSceneProperties.GetInitialBoardController());

			ReloadBattle();
		}

		private void HandleBattleResultPopupOpened(PopupResponseModel response)
		{
			// A controller of any other type is stored as null, which keeps the result phases
			// waiting.
			CurrentBattleResultPopupController = response.Controller as BattleResultPopupController;
		}

		// Cleaning
		private void CleanBattleReferences()
		{
			// Clears input, animation references, tracked popups, phase state, the mulligan button
			// handler, the PVP event handler and registered VFX, then unloads all popups.
			// ExitBattle and ExitToHome call it before they leave.
			inputStrategyController = null;
			animationHandlerController.ClearReferences();

			CloseBattleResultPopup();
			ClosePausePopup();
			phaseController.Reset();

			RemoveMulliganButtonOnClickEvent();

			_pvpService.ResetPvpEventHandler();

			// Each registered VFX object is passed to DetroyVFX.
			_battleAnimationService.ClearAllRegisteredVFX(DetroyVFX);
			
			_popupService.UnloadAllPopups();
		}

		private void DetroyVFX(object vfxObject)
		{
			if (vfxObject != null)
			{
				// Only GameObjects are destroyed. Null or other objects are left alone.
				var unityObject = vfxObject as GameObject;

				if (unityObject != null)
				{
					Destroy(unityObject);
				}
			}
		}

		// Exit
		public void ExitBattle()
		{
			// The popup's final action and hint type are read before cleanup, because
			// CleanBattleReferences closes the popup and clears the property. Without a popup the
			// defaults are None and Scene.
			var resultAction = CurrentBattleResultPopupController != null
				? CurrentBattleResultPopupController.FinalActionType
				: ActionsAfterResultPopup.None;

			var hintActionType = CurrentBattleResultPopupController != null
				? CurrentBattleResultPopupController.HintActionType
				: HintConstants.HintActionType.Scene;

			// The finish overlay is shown before cleanup and before the strategy decides where to
			// go.
			battleUIController.ShowFinishBattleOverlay();

			CleanBattleReferences();

			// Uses the strategy controller and BattleModel, which cleanup leaves in place.
			GetCurrentBattleStrategy().ExitBattle(resultAction, hintActionType);
		}

		public void ExitToHome(BaseResponse response)
		{
			// Skips the strategy's exit and goes straight back to HomeScene after cleanup.
			CleanBattleReferences();
			GoToHome();
		}

		private void GoToHome()
		{
			ScreenNavigationService.PopUntil("HomeScene", LoadingType.FullScreen);
		}

		// Popups and Dialogs
		public void ShowCardDetailPopup(IBattleUnit battleUnit, long cardID)
		{
			// cardIndex stays -1 unless battleUnit is found among its own team's hand units. The
			// ids are collected in the same order. For example, with hand units A, B, C and
			// battleUnit B, the ids are [A, B, C] and cardIndex is 1.
			var cardIndex = -1;
			var battleCharacterIds = new List<long>();

			var battleUnits = new List<IBattleUnit>();
			battleUnits.AddRange(GetHandBattleUnits(battleUnit.Team).Values);

			for (var i = 0; i < battleUnits.Count; i++)
			{
				battleCharacterIds.Add(battleUnits[i].GetBattleCharacter().Character.Id);
				if (battleUnits[i].Equals(battleUnit))
				{
					cardIndex = i;
				}
			}

			// No popup is opened when the unit is not in its team's hand or when the battle has
			// finished.
			if (cardIndex >= 0 && !IsBattleFinished())
			{
				var popupRequestModel = _popupRequestService.GetBattleCardDetailsPopup(
					"CardBattleDetailsPopup", battleUnits, battleCharacterIds, cardIndex,
					delegate
					{
						// The card popup uses the pause callbacks. Loading it pauses the battle,
						// and closing it resumes time and shows the battle UI again.
						OnPausePopupClosed();
					}, delegate { OnPausePopupLoaded(); }, BattleClassBoost);
				StartCoroutine(AttemptOpenPopup(popupRequestModel, HandlePauseResultPopupOpened));
			}
		}

		public void ShowInfoPopup(string title, string message, bool inBattleFinish = false, System.Action doneCb = null)
		{
			// Turns screen sleep back on, then queues a standard OK popup that carries doneCb.
			EnableScreenSleep(true);

			PopupRequestModel m = _popupRequestService.GetSimpleOKPopup(
				"StandardPopup", title, message, doneCb, null, false, true);
			StartCoroutine(AttemptOpenPopup(m, null));
		}

		public void ShowErrorPopup(string title, string errorMessage, bool showInBattleFinished)
		{
			// Shown while the battle is still running, or after it has finished when
			// showInBattleFinished is set. Dismissing the popup calls ExitBattle.
			if (showInBattleFinished || !IsBattleFinished())
			{
				EnableScreenSleep(true);

				var popupRequestModel = _popupRequestService.GetSimpleOKErrorPopup(
					"StandardPopup", title, errorMessage, ExitBattle);
				StartCoroutine(AttemptOpenPopup(popupRequestModel, HandleErrorPopupOpened));
			}
		}

		public void OnPauseClick()
		{
			// Ignored once the battle has finished.
			if (!IsBattleFinished())
			{
				AudioTriggerExtensions.PlaySfx(AudioTrigger.Battle_paused);

				// The pause menu gets the battle service and three callbacks: exit through the
				// menu, closed and loaded. The loaded callback is the one that pauses.
				var popupRequestModel = _popupRequestService.GetPauseMenuPopup(
					"PauseMenuPopup", _battleService,
					delegate
					{
						OnExitByPauseMenu();
					},
					delegate
					{
						OnPausePopupClosed();
					}, delegate { OnPausePopupLoaded(); });
				StartCoroutine(AttemptOpenPopup(popupRequestModel, HandlePauseResultPopupOpened));
			}
		}

		private void OnExitByPauseMenu()
		{
			EnableScreenSleep(true);
			// Unpauses first, so outside PVP Time.timeScale is back at 1 before the screens are
			// popped back to WorldScene.
			Pause(false);
			_screenNavigationService.PopUntil("WorldScene", LoadingType.FullScreen);
		}

		private void Pause(bool pause)
		{
			// PVP battles never change Time.timeScale, so they keep running behind the popup.
			// Other battles stop at 0 and resume at 1.
			if (pause)
			{
				EnableScreenSleep(true);
				if (!BattleService.IsCurrentBattlePvp)
				{
					Time.timeScale = 0;
				}
			}
			else
			{
				// On resume, sleep follows the live autoplay toggle and is disabled while autoplay
				// is on.
				EnableScreenSleep(!IsAutoplayOn());
				if (!BattleService.IsCurrentBattlePvp)
				{
					Time.timeScale = 1;
				}
			}
		}
		
		private void HandleErrorPopupOpened(PopupResponseModel response)
		{
			if(response != null){
				// Tracked so the next AttemptOpenPopup or CloseErrorPopup can close it.
				currentErrorController = response.Controller;
			}
		}

		private void HandlePauseResultPopupOpened(PopupResponseModel response)
		{
			if(response != null){
				currentPausePopupController = response.Controller;
			}
		}
		
		public void ClosePausePopup()
		{
			if (currentPausePopupController != null) {
				currentPausePopupController.Close();
			}
			currentPausePopupController = null;
		}
		
		// Error
		public void ProcessError(IErrors error)
		{
			// Each processed error is logged with its code before it is handled.
			_errorReporterService.ReportMessage($"> BattleController: ProcessError {error.ErrorCode}");

			// Error code 1023001 is logged but otherwise ignored.
			if (error.ErrorCode == 1023001)
			{
				return;
			}

			// The default action chosen for the code goes to the error controller, together with
			// ErrorAction.NONE.
			_errorController.ProcessError(error, GetErrorDefaultActionByCode(error.ErrorCode), ErrorConstants.ErrorAction.NONE);
		}

		private System.Action GetErrorDefaultActionByCode(int errorCode)
		{
			System.Action defaultAction = null;
			// Code 1013001 maps to KickoutStage, and any other code maps to ExitBattle. For
			// example, 1013001 kicks out of the stage, while 500 exits the battle.
			switch (errorCode)
			{
				case 1013001:
					defaultAction = KickoutStage;
					break;
				default:
					defaultAction = ExitBattle;
					break;
			}
			return defaultAction;
		}

		public void KickoutStage()
		{
			GetCurrentBattleStrategy().KickoutStage();
		}

		// Popup Controller
		private IEnumerator AttemptOpenPopup(PopupRequestModel popupRequestModel, System.Action<PopupResponseModel> onFinished = null)
		{
			// Wait until the current popup request is finalized.
			while (_popupService.IsProcessingRequest)
			{
				yield return null;
			}

			// Any tracked pause or error popup is closed before a new one is pushed, so at most
			// one of each is tracked.
			ClosePausePopup();
			CloseErrorPopup();
			
			// The battle UI is hidden while a popup is up. OnPausePopupClosed is the path here
			// that shows it again.
			battleUIController.SetUIVisible(false);
			// onFinished receives the response once the popup opens, and the Handle methods store
			// its controller for closing later.
			_popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay, false, true, onFinished);
		}

		private void OnPausePopupLoaded()
		{
			// Called from the popup's loaded callback, so time stops only once the popup has
			// actually loaded.
			Pause(true);
		}

		private void OnPausePopupClosed()
		{
			Pause(false);
			// Cleared here as well, so closing the popup through its own UI leaves nothing
			// tracked.
			currentPausePopupController = null;
			battleUIController.SetUIVisible(true);
		}

		public void SetMulliganButton(bool visible) => battleUIController.SetMulliganButtonVisible(visible);

		private void OnApplicationPause(bool pauseStatus)
		{
			//Only when unpausing.
			if (!pauseStatus && this != null)
			{
				// Passes the resume to the active input strategy, if there is one.
				BasePlayerInputStrategy inputStrategy = GetCurrentInputStrategy();
				if (inputStrategy != null)
				{
					inputStrategy.OnApplicationPause(pauseStatus);
				}
			}
		}

		public void StartLongWaitLoading(bool opponentIsThinking = false)
		{
			// Only the opponentIsThinking case has an effect, through SetOpponentThinking, which
			// itself acts only in live matches.
			if (opponentIsThinking)
			{
				SetOpponentThinking(true);
			}
		}

		public void StopLongWaitLoading()
		{
			// Called before the result popups open, so the thinking indicator is not left showing
			// behind them.
			SetOpponentThinking(false);
		}
		#endregion
	}
}
