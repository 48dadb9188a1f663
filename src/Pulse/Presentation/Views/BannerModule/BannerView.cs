/*
 * Fills a loaded banner prefab with optional extras: an end countdown, an event reward badge and a
 * class boost panel. The owner calls Initialize to inject dependencies, then sets TimeLeft and one
 * of the SetRewardBoost overloads; any serialized reference left null is skipped. The extra-info
 * container is hidden on every enable and is shown only when a reward or a boost is given. It is
 * hidden again when the reward badge times out.
 */
using BridaFen.Pulse.App.Controllers.ClassBoost;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.BannerModule
{
	public class BannerView : MonoBehaviour
	{
		[SerializeField] public TimerController EndsInTimer;
		[SerializeField] public GameObject extraInfoContainer;
		[SerializeField] public EventRewardBadgeView eventRewardBadgeView;
		[SerializeField] public MultiClassBoostController multiClassBoostController;

		private bool initialized = false;

		public void Initialize()
		{
			if(!initialized){
				initialized = true;
				gameObject.Inject();}
		}

		private void OnEnable()
		{
			if (extraInfoContainer != null)
			{
				extraInfoContainer.gameObject.SetActive(false);
			}
		}
		
		public int TimeLeft {
			set {
				// When the timer is missing or inactive, the value is not stored, so a timer
				// enabled later does not start.
				if (EndsInTimer == null || !EndsInTimer.isActiveAndEnabled)
					return;
				EndsInTimer.StartTimer (value);
			}
		}

		public void SetRewardBoost(IEventReward eventReward,
		                           IClassBoost classBoost)
		{
			if (extraInfoContainer != null)
			{
				// The container shows if either part is present. Each part is then toggled on its
				// own, so a boost with no reward leaves the badge off and the boost panel on.
				extraInfoContainer.SetActive(eventReward != null || classBoost != null);
			}
			ConfigurePveEventReaward(eventReward);
			ConfigureClassBoost(classBoost);
		}
		
		public void SetRewardBoost(IPvpSeason pvpSeason,
		                           IClassBoost classBoost)
		{
			if (extraInfoContainer != null)
			{
				extraInfoContainer.SetActive(pvpSeason != null || classBoost != null);
			}

			ConfigurePvpSeasonEventReward(pvpSeason);
			ConfigureClassBoost(classBoost);
		}

		private void ConfigurePveEventReaward (IEventReward eventReward)
		{
			if (eventRewardBadgeView != null) {
				if (eventReward != null) {
					eventRewardBadgeView.gameObject.SetActive (true);
					eventRewardBadgeView.Setup (eventReward, OnEventRewardTimeup);
				}
				else {
					eventRewardBadgeView.gameObject.SetActive (false);
				}
			}
		}

		private void ConfigurePvpSeasonEventReward (IPvpSeason pvpSeason)
		{
			if (eventRewardBadgeView != null) {
				if (pvpSeason != null) {
					eventRewardBadgeView.gameObject.SetActive (true);
					eventRewardBadgeView.Setup (pvpSeason, OnEventRewardTimeup);
				}
				else {
					eventRewardBadgeView.gameObject.SetActive (false);
				}
			}
		}

		private void ConfigureClassBoost (IClassBoost classBoost)
		{
			if (multiClassBoostController != null) {
				if (classBoost != null) {
					multiClassBoostController.gameObject.SetActive (true);
					multiClassBoostController.Initialize (classBoost);
				} else {
					multiClassBoostController.gameObject.SetActive (false);
				}
			}
		}

		/// <summary>
		/// Badge timeout callback. It hides the badge and also the whole extra-info container, even
		/// when a class boost is still set.
		/// </summary>
		private void OnEventRewardTimeup(EventRewardBadgeView eventRewardBadgeView)
		{
			if (eventRewardBadgeView != null)
			{
				eventRewardBadgeView.gameObject.SetActive(false);
			}
			if (extraInfoContainer != null)
			{
				extraInfoContainer.gameObject.SetActive(false);
			}
		}
	}
}
