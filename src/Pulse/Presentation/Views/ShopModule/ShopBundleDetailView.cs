/*
 * Shows the detail page of one bundle campaign: name, description and price text, plus an embedded
 * banner view. Initialize fills the text and sets up the banner. The banner's time-finished event
 * is passed on as BundleFinishedEvent, and SwitchToShowTimeLeftOrPrice is passed straight to the
 * banner.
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
    public class ShopBundleDetailView : MonoBehaviour
    {
        [Inject] ILocalizationService _localizationService;

        [SerializeField] ShopBundleBannerView shopBundleBannerView;
        [SerializeField] Text title;
        [SerializeField] Text description;
        [SerializeField] Text price;

        public Action BundleFinishedEvent;

        public void Initialize( IGamerBundleCampaign bundle )
        {
            title.text = bundle.BundleShop.LocalizedBundleName;
            description.text = bundle.BundleShop.LocalizedDescription;
            price.text = bundle.DisplayPrice;

            shopBundleBannerView.Initialize( bundle );
            // Plain assignment replaces any earlier handler on the banner, so only this view
            // receives its time-finished event.
            shopBundleBannerView.OnItemTimeFinishedEvent = () => OnBundleFinished();
        }

        public void SwitchToShowTimeLeftOrPrice( bool showingTimeLeft )
        {
            // The banner ignores this unless its campaign allows both price and timer.
            shopBundleBannerView.SwitchToShowTimeLeftOrPrice( showingTimeLeft );
        }

        void OnBundleFinished()
        {
            // Does nothing when no listener is attached.
            if( BundleFinishedEvent != null )
            {
                BundleFinishedEvent();
            }
        }
    }
}
