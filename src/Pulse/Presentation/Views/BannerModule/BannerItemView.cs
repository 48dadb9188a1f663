/*
 * Shows one banner in a carousel. It loads the banner's asset bundle into a child prefab proxy,
 * then sets up the loaded banner view with a countdown and a PvE or PvP reward and class boost.
 * Initialize injects dependencies on first use and then chooses between reloading only the prefab
 * and running the full load and setup. Awake prepares the proxy and turns the base selection event
 * into a banner-pressed event that carries the current banner.
 */
using BridaFen.Pulse.Domain.BannerModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Constants;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.Models;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.Presentation.Views.BannerModule
{
	public class BannerItemView : CarouselItemView
	{
		[Inject]
		private IClassBoostService _classBoostService;

		public IBanner Banner { get; set; }
		public bool IsLoading { get; private set; }
		public Button Button;
		public delegate void BannerPressedDelegate(IBanner banner);
		public event BannerPressedDelegate OnBannerPressed;

		private PrefabProxy bundleProxy;
		private bool initialized = false;

		public void Initialize(IBanner banner)
		{
			if(!initialized){
				gameObject.Inject();
				initialized = true;}

			// If the same banner is passed again, only the prefab proxy reloads; the banner view's
			// timer and reward setup are not run again.
			if (Banner == banner)
			{
				StartCoroutine(LoadPrefabProxy(banner));
			}
			else
			{
				Banner = banner;
				IsLoading = true;
				StartCoroutine(LoadAssetBundle(banner));

				// The button only reacts for banners whose Type is non-empty and is not
				// "Wildcard".
				Button.interactable = !string.IsNullOrEmpty(Banner.Type) && Banner.Type != "Wildcard";
			}
		}

		public void CleanResources()
		{
			bundleProxy.Clear();
		}

		private IEnumerator LoadPrefabProxy(IBanner banner)
		{
			IsLoading = true;

			bundleProxy.ChangeAsset(AssetPath.GetBannerAssetBundleName(banner.Id),
			                        AssetPath.GetBannerAssetPath(banner.Filepath),
			                        string.Empty);

			yield return StartCoroutine(bundleProxy.WaitForLoad());

			IsLoading = false;
		}

		private IEnumerator LoadAssetBundle(IBanner banner)
		{
			yield return StartCoroutine(LoadPrefabProxy(banner));

			var bannerView = bundleProxy.GetComponentInChildren<BannerView>();
			if (bannerView != null)
			{
				bannerView.Initialize();
				// Seconds left until the banner ends. For example, EndAt 5000 with a server time
				// of 4400 gives 600.
				bannerView.TimeLeft = (int) (banner.EndAt - Supernova.Client.ServerTime.CurrentServerUnixTime);
				// Reward types other than PvE and PvP leave the reward area untouched.
				if (banner.RewardAndBoostTypeEnum == BannerConstants.BannerRewardAndBoostType.PvE)
				{
					bannerView.SetRewardBoost(banner.PveEventReward, _classBoostService.GetClassBoost(banner.RewardAndBoostId, ClassBoostConstants.GameType.PVE));
				}
				else if (banner.RewardAndBoostTypeEnum == BannerConstants.BannerRewardAndBoostType.PvP)
				{
					bannerView.SetRewardBoost(banner.PvpEventReward, _classBoostService.GetClassBoost(banner.RewardAndBoostId, ClassBoostConstants.GameType.PVP));
				}
			}
		}

		protected override void Awake()
		{
			base.Awake();

			bundleProxy = GetComponentInChildren<PrefabProxy>() ?? gameObject.AddComponent<PrefabProxy>();

			OnItemSelected += HandleItemSelected;
		}

		void HandleItemSelected ()
		{
			if ( OnBannerPressed != null )
				OnBannerPressed(Banner);
		}
	}
}
