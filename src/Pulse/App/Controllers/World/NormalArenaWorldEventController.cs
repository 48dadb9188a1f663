/*
 * Shows the player's current PvP season on the world screen. Initialize reads the current gamer's
 * CurrentPvp. ConfigureWithEvent then loads the season into the badge and banner when it has a
 * SeasonModel; otherwise it resets both to their no-event state. The base class repeats this every
 * refreshRate seconds.
 */
using BridaFen.Pulse.App.Controllers.Event;
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using BridaFen.Pulse.Domain.EventModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.World {
	public class NormalArenaWorldEventController : BaseWorldEventController {

		#region Serialized fields
		[SerializeField] private EventRewardBadgeView eventRewardBadgeView;
		[Inject] IGamerService _gamerService;
		#endregion

		#region Private fields
		IGamerPvpSeason gamerPvp;
		IEventReward activeSpecialCampaignEventReward;
		#endregion

		#region Init
		public override void Initialize() {
			gamerPvp = _gamerService.GetCurrentGamer().CurrentPvp;
			ConfigureWithEvent();
		}
		#endregion

		#region Event logic
		private void ConfigureWithEvent() {
			// Both checks are required because LoadEvent dereferences SeasonModel without testing
			// it.
			if (gamerPvp != null && gamerPvp.SeasonModel != null) {
				LoadEvent();
			} else {
				CleanEvent();
			}
		}
		#endregion

		#region Base class implementation
		protected override void LoadEvent() {
			IPvpSeason season = gamerPvp.SeasonModel;

			if (season.HasEventReward && season.IsActive) {
				eventRewardBadgeView.gameObject.SetActive(true);
				// CleanEvent is handed to the badge as its callback, which lets the badge hide
				// itself and restore the default banner.
				eventRewardBadgeView.Setup(season, CleanEvent);
			} else {
				eventRewardBadgeView.gameObject.SetActive(false);
			}

			// Atualiza o banner
			if (buttonBanner != null) {
				AssetBundleLoadInfo overworldBanner = season.OverworldBannerAssetBundleLoadInfo;

				if (overworldBanner != null) {
					buttonBanner.ChangeAsset(overworldBanner);
				}
			}
		}

		/// <summary>
		/// The badgeView argument is not used; the serialized badge is reset and hidden either way,
		/// and the banner falls back to the fixed no-PvP asset.
		/// </summary>
		protected override void CleanEvent(EventRewardBadgeView badgeView = null) {
			eventRewardBadgeView.Reset();
			eventRewardBadgeView.gameObject.SetActive(false);

			// Atualiza o banner
			if (buttonBanner != null) {
				buttonBanner.ChangeAsset("world~buttonbanners", "NoPVPEventBanner_ab", "full");
			}
		}
		#endregion
	}
}
