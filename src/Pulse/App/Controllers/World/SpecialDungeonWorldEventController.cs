/*
 * Shows a special-dungeon event on the world screen. Each Initialize runs at setup and on the base
 * class's timer, and picks the first live event of type "SD" that has an overworld button asset.
 * It then either shows a special-campaign reward badge and that event's banner, or hides the badge
 * and restores the default banner.
 */
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.World {
	public class SpecialDungeonWorldEventController : BaseWorldEventController {

		#region Serialized fields
		[SerializeField] private EventRewardBadgeView eventRewardBadgeView;
		#endregion

		#region Private fields
		IEvent activeEvent;
		IEventReward activeSpecialCampaignEventReward;
		#endregion

		#region Init
		public override void Initialize() {
			List<IEvent> liveEvents = _eventService.GetLiveEventsOfType("SD");
			int len = liveEvents.Count;
			// Cleared before the search so that a refresh which finds no match falls through to
			// CleanEvent instead of reusing the previous event.
			activeEvent = null;

			if (len > 0) {
				for (int i = 0; i < len; ++i) {
					// List order decides: if two live events both have a button asset, the earlier
					// one wins.
					if (!string.IsNullOrEmpty(liveEvents[i].OverworldButtonAsset)) {
						activeEvent = liveEvents[i];
						break;
					}
				}
			}

			ConfigureWithEvent();
		}
		#endregion

		#region Event logic
		private void ConfigureWithEvent() {
			if (activeEvent != null) {
				LoadEvent();
			} else {
				CleanEvent();
			}
		}
		#endregion

		#region Base class implementation
		protected override void LoadEvent() {
			// Para especial campaign preciso verificar se há algum evento.
			IEventReward reward = _eventService.GetAnyActiveSpecialCampaignEventReward();
			if (reward != null) {
				eventRewardBadgeView.gameObject.SetActive(true);
				eventRewardBadgeView.Setup(reward, CleanEvent);
			} else {
				eventRewardBadgeView.gameObject.SetActive(false);
			}

			// Atualiza o banner
			if (buttonBanner != null) {
				// activeEvent is non-null here because ConfigureWithEvent only calls LoadEvent
				// when it is set.
				AssetBundleLoadInfo overworldBanner = activeEvent.OverworldBannerAssetBundleLoadInfo;

				if (overworldBanner != null) {
					buttonBanner.ChangeAsset(overworldBanner);
				}
			}
		}

		protected override void CleanEvent(EventRewardBadgeView badgeView = null) {
			eventRewardBadgeView.Reset();
			eventRewardBadgeView.gameObject.SetActive(false);

			// Atualiza o banner
			if (buttonBanner != null) {
				buttonBanner.ChangeAsset("world~buttonbanners", "NoSDEventBanner_ab", "full");
			}
		}
		#endregion
	}
}
