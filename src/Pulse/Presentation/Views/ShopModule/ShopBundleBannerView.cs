/*
 * Shows the banner area of one bundle campaign: banner art, quantity left, and a price or
 * countdown. Initialize activates the view and applies the campaign's flags. When both price and
 * timer are allowed, SwitchToShowTimeLeftOrPrice lets the owner flip which one is visible. When
 * the countdown ends and the campaign is no longer available, OnItemTimeFinishedEvent is raised.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.Models;

using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.UIControllers;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class ShopBundleBannerView : MonoBehaviour
    {
        [SerializeField] SpriteProxy bannerSpriteProxy;      
        [SerializeField] ExtendedTextController quantityLeft;
        [SerializeField] TimerController timeTextView;
        [SerializeField] Text price;

        /// <summary>
        /// True only when the campaign allows both price and timer; until then
        /// SwitchToShowTimeLeftOrPrice does nothing.
        /// </summary>
        bool shouldSwitchBetweenTimerAndPrice = false;
        float timeToSwitch;

        /// <summary>
        /// Write-only: setting it starts the countdown with the given value.
        /// </summary>
        public int TimeLeft
        {
            set
            {
                timeTextView.StartTimer( value );
            }
        }

        IGamerBundleCampaign bundle;

        public Action<ShopBundleBannerView> OnItemClickedEvent;
        public Action OnItemTimeFinishedEvent;

        public void Initialize( IGamerBundleCampaign bundleCampaign )
        {
            this.bundle = bundleCampaign;
            SetupUI();
        }

        void SetupUI()
        {
            // The GameObject is activated before it is filled.
            Show( true );
            SetBanner();           
            quantityLeft.Value = bundle.QuantityLeft.ToString();
            SetTimeAndPrice();
        }

        void SetBanner()
        {
            if( bundle.BundleShop.BannerId != 0 )
            {
                bannerSpriteProxy.ChangeAsset( AssetPath.GetShopBundleBannerBundleName( bundle.BundleShop.BannerId ), "banner_ab", "full" );
            }            
        }

        void SetTimeAndPrice()
        {
            // Both are hidden first, then the flags decide which shows, and the timer wins if both
            // are set. For example, ShowPrice with no ShowTimer leaves only the price visible and
            // switching turned off.
            price.enabled = false;
            timeTextView.Hide();
            if( bundle.BundleShop.ShowPrice )
            {
                price.enabled = true;
                price.text = bundle.DisplayPrice;
            }

            if( bundle.BundleShop.ShowTimer )
            {
                price.enabled = false;
                timeTextView.Show();
                TimeLeft = bundle.TimeLeft;
                // Removing the handler before adding it keeps a repeated Initialize from
                // subscribing it twice.
                timeTextView.TimerFinished -= OnCountDownFinished;
                timeTextView.TimerFinished += OnCountDownFinished;                
            }
            else
            {
                // Without a timer the handler is detached, so a countdown left over from an
                // earlier campaign cannot raise the event.
                timeTextView.TimerFinished -= OnCountDownFinished;
            }

            shouldSwitchBetweenTimerAndPrice = bundle.BundleShop.ShowTimer && bundle.BundleShop.ShowPrice;
        }

        public void SwitchToShowTimeLeftOrPrice( bool showingTimeLeft )
        {
            if (!shouldSwitchBetweenTimerAndPrice)
            {
                return;
            }

            if (showingTimeLeft)
            {
                price.enabled = false;
                timeTextView.Show();
            }
            else
            {
                timeTextView.Hide();
                price.enabled = true;
            }
        }

        void OnCountDownFinished()
        {
            // The end of the countdown alone is not enough; the event fires only if the campaign
            // also reports itself as not available.
            if( !bundle.Available && OnItemTimeFinishedEvent != null)
            {
                OnItemTimeFinishedEvent();
            }
        }

        void Show(bool show)
        {
            this.gameObject.SetActive(show);
        }
    }
}
