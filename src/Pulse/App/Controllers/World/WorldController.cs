/*
 * Sets up the world hub screen and routes its menu buttons to scenes. Setup must run first: it
 * stores the scene controller that every click handler uses, shows or hides the PvE reward badge
 * for world 1, and initializes the three event widgets. The PvE and special-campaign buttons check
 * whether the player has a stage in progress (StageId not 0) and whether its region is an event
 * region. When the button does not match the kind of battle in progress, a yes/no popup offers
 * SetupRegionAndContinueBattle to resume it.
 */
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RegionModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule.Services;
using BridaFen.Pulse.Presentation.Popups;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.World;
using System.Linq;
using UnityEngine;
using BridaFen.Pulse.App.Common.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.World {
	public class WorldController : MonoBehaviour {
		#region Inject
		[Inject] IGamerService _gamerService;
		[Inject] IStageService _stageService;
		[Inject] IEventService _eventService;
		[Inject] IWorldMapService _worldMapService;
		[Inject] IRegionService _regionService;
		[Inject] ILocalizationService _localizationService;
		[Inject] IPopupService _popupService;
		[Inject] IPopupRequestService _popupRequestService;
		#endregion

		#region Serialized Fields
		public WorldView viewHandler;
		[Space]
		public EventRewardBadgeView pveEventRewardView;
		public NormalArenaWorldEventController worldNormalArenaController;
		public SpecialWorldArenaEventController worldArenaEventController;
		public SpecialDungeonWorldEventController worldDailyEventController;
		#endregion

		#region Private Fields
		SceneControllers.WorldSceneController sceneController;
		#endregion

		#region Public methods
		public void Setup(WorldSceneController sceneController) {
			this.sceneController = sceneController;

			// Preparação de eventos
			CheckEventRewards();
			// The widget controllers also refresh themselves from their own Update timers; these
			// calls give them their first state at setup rather than after the first interval.
			worldArenaEventController.Initialize();
			worldDailyEventController.Initialize();
			worldNormalArenaController.Initialize();
		}
		#endregion

		private void CheckEventRewards() {
			// PvE pode ter uma recompensa por participar de eventos.
			CheckPveEventReward();
		}

		#region PveableEvent
		private void CheckPveEventReward() {
			// Eventos PvE são só para essas áreas. Id 1.
			IEventReward activeEvent = _eventService.GetActiveEventRewardByWorldId(1);

			if (activeEvent != null) {
				pveEventRewardView.gameObject.SetActive(true);
				// OnEventRewardFinish is passed as the badge's callback; it receives the badge
				// view and resets and hides it.
				pveEventRewardView.Setup(activeEvent, OnEventRewardFinish);
			} else {
				pveEventRewardView.gameObject.SetActive(false);
			}
		}

		private void OnEventRewardFinish(EventRewardBadgeView eventRewardBadgeView) {
			// Desabilita visual
			eventRewardBadgeView.Reset();
			eventRewardBadgeView.gameObject.SetActive(false);
		}
		#endregion

		#region Menu Navigation
		public void OnPVEClick() {
			IGamer gamer = _gamerService.GetCurrentGamer();
			// StageId 0 means no stage in progress. For example, a stage whose region is an event
			// region makes the PvE button ask for confirmation, while a stage in a regular region
			// resumes the battle directly.
			if (gamer.Stage.StageId != 0) {
				IStage userStage = _stageService.GetStageModelById(gamer.Stage.StageId);

				// Verifica se está em um evento relacioando a região
				bool isInsideAnEvent = _eventService.IsEventRegion(userStage.RegionId);
				if (!isInsideAnEvent) {
					sceneController.GoToContinueBattle();
				} else {
					string loc_in_battle_popup_title = _localizationService.GetStringForKey("loc_in_battle_popup_title");
					string loc_in_event_battle = _localizationService.GetStringForKey("loc_in_event_battle");
					// Accepting runs SetupRegionAndContinueBattle; the cancel side has no
					// callback.
					PopupRequestModel popup = _popupRequestService.GetYesNoPopup("StandardPopup", loc_in_battle_popup_title, loc_in_event_battle, SetupRegionAndContinueBattle, null, MessageType.Information, "loc_generic_accept", "loc_generic_cancel");
					_popupService.Push(popup, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
				}
			} else {
				// World map sempre começa no primeiro mundo, dificuldade 1, estado RegionMap.
				_worldMapService.noRegionMap = false;
				_worldMapService.CurrentWorld = 1;
				_worldMapService.CurrentDifficulty = 1;
				_worldMapService.CurrentState = WorldMapState.RegionMap;
				sceneController.GoToWorldMap();
			}

		}

		public void OnSpecialCampaignsClick() {
			// Verifica se o usuário está dentro de alguma fase
			IGamer gamer = _gamerService.GetCurrentGamer();
			if (gamer.Stage.StageId != 0) {
				IStage userStage = _stageService.GetStageModelById(gamer.Stage.StageId);

				// Verifica se está em um evento relacioando a região
				bool isInsideAnEvent = _eventService.IsEventRegion(userStage.RegionId);
				// The check is the inverse of OnPVEClick: an event-region battle resumes directly,
				// while a regular one needs confirmation.
				if (isInsideAnEvent) {
					sceneController.GoToContinueBattle();
				} else {
					string loc_in_battle_popup_title = _localizationService.GetStringForKey("loc_in_battle_popup_title");
					string loc_in_standard_battle = _localizationService.GetStringForKey("loc_in_standard_battle");
					PopupRequestModel popup = _popupRequestService.GetYesNoPopup("StandardPopup", loc_in_battle_popup_title, loc_in_standard_battle, SetupRegionAndContinueBattle, null, MessageType.Information, "loc_generic_accept", "loc_generic_cancel");
					_popupService.Push(popup, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
				}
			} else {
				sceneController.GoToSpecialCampaign();
			}

		}

		public void OnBazaarClick() {
			sceneController.OpenBazaar();
		}

		/// <summary>
		/// This method organizes necessary data to navigate from world map to world map region and 
		/// then navigates to WorldMap the continues the battle
		/// </summary>
		public void SetupRegionAndContinueBattle() {
			// Obtemos o mundo atual
			IGamer gamer = _gamerService.GetCurrentGamer();
			// Both popups that call this are only pushed when StageId is not 0, and the stage is
			// read again at the time the callback runs.
			IStage userStage = _stageService.GetStageModelById(gamer.Stage.StageId);

			// Setup world world map 
			IGamerRegion[] regions = _regionService.GetRegionsForAWorld((int)userStage.WorldId, _worldMapService.CurrentDifficulty);
			_worldMapService.CurrentWorld = userStage.WorldId;
			// Matches the stage's region among the regions of its world at the map's current
			// difficulty; if none matches, or the match is not a GamerRegion, CurrentRegion
			// becomes null.
			_worldMapService.CurrentRegion = regions.FirstOrDefault(r => r.RegionId == userStage.RegionId) as GamerRegion;
			sceneController.GoToContinueBattle();
		}
		#endregion
	}
}
