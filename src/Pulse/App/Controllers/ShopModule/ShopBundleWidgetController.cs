/*
 * Shows one widget for the first available bundle campaign from the shop service and hides itself
 * when there is none. Initialize starts a single request at a time; its result sets the campaign
 * and registers for bundle updates. Updates and the end of the campaign's countdown both call
 * Refresh, which fetches the bundle again. SetTimeAndPrice decides whether the price, the timer or
 * both are shown, and when both are shown Update swaps them every timePriceInterval seconds by
 * comparing Time.time with a stored deadline. GoToBundle waits frame by frame until a campaign is
 * set and then pushes the bundle detail popup.
 */
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using System.Collections;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopBundleWidgetController : MonoBehaviour
    {
        [Inject]
        private IShopService _shopService;
		[Inject]
        private IPopupRequestService _popupRequestService;
        [Inject]
        private IPopupService _popupService;

        [SerializeField]
        private ShopBundleWidgetView shopBundleWidgetView;

        [SerializeField]
        private TimerController EndsInTimerController;
        [SerializeField]
        private Text priceText;
        [SerializeField]
        private float timePriceInterval = 5;

        /// <summary>
        /// True only when the campaign shows both its timer and its price; Update alternates the
        /// two only while it is set.
        /// </summary>
        private bool showTimerAndPrice;
        /// <summary>
        /// Absolute Time.time at which the next swap is due.
        /// </summary>
        private float timeToSwitch;

        /// <summary>
        /// Set while an Initialize request is pending; further Initialize calls skip the request
        /// until the callback clears it.
        /// </summary>
        private bool requesting;

        IGamerBundleCampaign bundleCampaign;

        /// <summary>
        /// Write-only: forwards the seconds left to the countdown, and is ignored when no timer
        /// controller is assigned.
        /// </summary>
        public int TimeLeft
        {
            set
            {
                if (EndsInTimerController == null)
                {
                    return;
                }

                EndsInTimerController.StartTimer(value);
            }
        }

        private void Show(bool show)
        {
            // Unity's overloaded equality makes a destroyed object compare equal to null, so a
            // callback that arrives after destruction does nothing here.
            if (this != null && this.gameObject != null)
            {
                this.gameObject.SetActive(show);
            }
        }

        private void Update()
        {
            // Polled every frame; for example, with an interval of 5 set at Time.time 10, the swap
            // happens on the first frame at or after 15.
            if (showTimerAndPrice && Time.time >= timeToSwitch)
            {
                SwitchBetweenPriceAndTime();
            }
        }

        public void Initialize()
        {
            // The widget stays hidden with no campaign until the service answers.
            Show(false);
            bundleCampaign = null;

            showTimerAndPrice = false;

            if (!requesting)
            {
                requesting = true;
                _shopService.GetFirstAvailableBundleShopItem(bundle =>
                {
                    requesting = false;
                    SetBundleShop(bundle);

                    // Unregistering first keeps exactly one listener across repeated Initialize
                    // calls.
                    _shopService.UnregisterBundlesUpdatedListener(OnBundleShopUpdated);
                    _shopService.RegisterBundlesUpdatedListener(OnBundleShopUpdated);
                }, true);
            }
        }

        public void Deinitialize()
        {
            // Removes only the bundle update listener; the countdown subscription stays on the
            // timer controller.
            _shopService.UnregisterBundlesUpdatedListener(OnBundleShopUpdated);
        }

        public void CleanResources()
        {
            if (shopBundleWidgetView != null) shopBundleWidgetView.CleanResources();
        }

        private void Refresh()
        {
            // Does not check or set requesting, so it can run while an Initialize request is
            // pending.
            _shopService.GetFirstAvailableBundleShopItem(SetBundleShop, false);
        }

        private void SetBundleShop(IGamerBundleCampaign bundle)
        {
            if (bundle != null)
            {
                Show(true);
                bundleCampaign = bundle;
                if (shopBundleWidgetView != null)
                {
                    shopBundleWidgetView.Initialize(bundleCampaign.BundleShop);
                }
                SetTimeAndPrice();
            }
            else
            {
                // With no campaign, alternation also stops, so Update makes no further swaps.
                Show(false);
                bundleCampaign = null;
                showTimerAndPrice = false;
            }
        }

        private void OnCountDownFinished()
        {
            Refresh();
        }

        public void GoToBundle()
        {
            StartCoroutine(GoToBundleCoroutine());
        }

        private void SetTimeAndPrice()
        {
            // Both elements are hidden first, then the campaign's flags decide which one is
            // enabled.
            if (priceText != null)
            {
                priceText.enabled = false;
            }
            if (EndsInTimerController != null)
            {
                EndsInTimerController.Hide();
            }

            if (priceText != null && bundleCampaign != null && bundleCampaign.BundleShop != null && bundleCampaign.BundleShop.ShowPrice)
            {
                priceText.enabled = true;
                priceText.text = bundleCampaign.DisplayPrice;
            }

            if (bundleCampaign != null && bundleCampaign.BundleShop != null && bundleCampaign.BundleShop.ShowTimer)
            {
                // The timer takes precedence: when both flags are set, the timer shows first and
                // the price appears on the first swap.
                if (priceText != null)
                {
                    priceText.enabled = false;
                }
                
                if (EndsInTimerController != null)
                {
                    EndsInTimerController.Show();
                    TimeLeft = bundleCampaign.TimeLeft;
                    // Removing before adding keeps exactly one subscription however often this
                    // runs.
                    EndsInTimerController.TimerFinished -= OnCountDownFinished;
                    EndsInTimerController.TimerFinished += OnCountDownFinished;
                }
            }
            else if (EndsInTimerController != null)
            {
                // Detaches the countdown so that, after a campaign without a timer, an earlier
                // countdown can no longer trigger Refresh.
                EndsInTimerController.TimerFinished -= OnCountDownFinished;
            }

            // For example, ShowTimer true and ShowPrice false gives false, so the timer simply
            // stays shown.
            showTimerAndPrice = (bundleCampaign != null && bundleCampaign.BundleShop != null && bundleCampaign.BundleShop.ShowTimer && bundleCampaign.BundleShop.ShowPrice);

            if (showTimerAndPrice)
            {
                timeToSwitch = Time.time + timePriceInterval;
            }
        }

        private void SwitchBetweenPriceAndTime()
        {
            if (priceText != null)
            {
                // The timer is always set to the opposite of the price; without a price text, the
                // timer just stays shown.
                priceText.enabled = !priceText.enabled;
            }

            if (EndsInTimerController != null && priceText != null)
            {
                if (priceText.enabled)
                {
                    EndsInTimerController.Hide();
                }
                else
                {
                    EndsInTimerController.Show();
                }
            }
            else if (EndsInTimerController != null)
            {
                EndsInTimerController.Show();
            }

            // The next deadline counts from this swap, not from the previous deadline.
            timeToSwitch = Time.time + timePriceInterval;
        }

        private IEnumerator GoToBundleCoroutine()
        {
            // Yielding 0 waits one frame, so the popup opens once SetBundleShop has stored a
            // campaign.
            while (bundleCampaign == null)
            {
                yield return 0;
            }

            var request = _popupRequestService.GetShopBundleDetailPopup("ShopBundleDetailPopup", bundleCampaign, null);
            _popupService.Push(request, LoadingType.TimeBasedSpinnerOverlay, false, false, null);
        }

        private void OnBundleShopUpdated()
        {
            Refresh();
        }
    }
}
