/*
 * Shows the active arena event on the world screen. Initialize fetches any active arena event.
 * LoadEvent builds a type-specific badge controller through the factory, wires its timer, swaps
 * the banner and then sets the state controller from the event state. CleanEvent hides the badge,
 * restores the default banner and moves the state controller to EXPIRED. When the badge timer
 * finishes, Refresh runs at once instead of waiting for the base class's polling interval.
 */
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Constants;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.Event;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.World {
	public class SpecialWorldArenaEventController : BaseWorldEventController {
		#region Serialized Fields
		[Inject] IArenaEventBadgeControllerFactory _arenaEventBadgeControllerFactory;
		[SerializeField] GuildWarEventStateController stateController;
		[SerializeField] EventArenaBadgeView arenaEventBadgeView;
		#endregion

		#region Private fields
		ArenaEventBadgeBaseController arenaEventBadgeController;
		IEvent activeEvent;
		#endregion

		#region Init
		public override void Initialize() {
			activeEvent = _eventService.GetAnyActiveArenaEvent();
			ConfigureWithEvent();
		}
		#endregion

		#region Event logic

		protected void ConfigureWithEvent() {
			if(activeEvent != null) {
				LoadEvent();
			}else {
				CleanEvent();
			}
		}
		#endregion

		#region Base class implementation
		protected override void LoadEvent() {
			arenaEventBadgeController = _arenaEventBadgeControllerFactory.Create(activeEvent.Type);

			if(arenaEventBadgeController != null) {
				arenaEventBadgeController.Setup(activeEvent, arenaEventBadgeView);
				// Removing before adding keeps a single subscription per controller instance even
				// when LoadEvent runs again on the same instance.
				arenaEventBadgeController.OnTimerFinished -= HandleTimerFinished;
				arenaEventBadgeController.OnTimerFinished += HandleTimerFinished;
			}
			
			if(buttonBanner != null && activeEvent != null) {
				AssetBundleLoadInfo overworldBanner = activeEvent.OverworldBannerAssetBundleLoadInfo;

				if (overworldBanner != null) {
					buttonBanner.ChangeAsset(overworldBanner);
				}
			}

			SetState();
		}

		private void SetState() {
			if (activeEvent == null) {
				CleanEvent();
				return;
			}

			EventConstants.EventState eventState = activeEvent.EventState;
			// A pre-started event is shown as no event. The CleanEvent call also unsubscribes the
			// timer handler just added, so such an event is picked up later by the periodic
			// refresh.
			if(eventState == EventConstants.EventState.PRE_STARTED) {
				CleanEvent();
				return;
		}

			if (stateController != null) {
				stateController.EnterState(eventState, true);
			}
		}

		protected override void CleanEvent(EventRewardBadgeView badgeView = null) {
			if(arenaEventBadgeView != null) {
				arenaEventBadgeView.Reset();
				arenaEventBadgeView.gameObject.SetActive(false);
			}
			if (arenaEventBadgeController != null) {
				arenaEventBadgeController.OnTimerFinished -= HandleTimerFinished;
			}

			// Atualiza o banner
			if (buttonBanner != null) {
				buttonBanner.ChangeAsset("world~buttonbanners", "NoArenaEventBanner_ab", "full");
			}

			// Volta ao local default !
			if (stateController != null) {
				// EXPIRED is used as the resting state whenever there is nothing to show.
				stateController.EnterState(EventConstants.EventState.EXPIRED, true);
			}
		}
		#endregion

		/// <summary>
		/// Refresh zeroes the base timer before Initialize re-queries the event, so the next poll
		/// waits a full interval.
		/// </summary>
		private void HandleTimerFinished() {
			Refresh();
		}

	}
}
