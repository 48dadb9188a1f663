using UnityEngine.UI;
using UnityEngine;
using System;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using Zenject;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.WebServices;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.AudioModule.Services;
using BridaFen.CoreProps.Enhance.UI;
using BridaFen.Anju;
using BridaFen.Pulse.App.AudioModule.Controllers;

using BridaFen.Pulse.Presentation.Views.Announcements;
using BridaFen.Pulse.Domain.ProfileModule;
using BridaFen.Web.Http;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.ErrorModule.Models;
using BridaFen.Pulse.Domain.AnnouncementsModule.Constants;
using BridaFen.CoreProps.Strings;
using BridaFen.Pulse.Domain.ShopModule.Models.GoldMp;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.InAppPurchaser;
using BridaFen.Pulse.Network;
using BridaFen.Pulse.Domain.ShopModule.DataModels;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using BridaFen.Pulse.Domain.ShopModule.Enums;
using BridaFen.Pulse.Domain.StringsServices;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.Models.EventProvider;
using BridaFen.Pulse.CMS.Models.Themes;
using BridaFen.Pulse.Domain.UIModule.TextResources.Interfaces;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using BridaFen.Pulse.Domain.AudioModule.Controllers;
using BridaFen.Pulse.App.Controllers.ShopModule;
using BridaFen.Pulse.App.Controllers.Popups;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.BuildModule;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    /// <summary>
    /// Detail panel for one limited-time bundle. It passes the banner's time-out on to
    /// BundleFinishedEvent.
    /// </summary>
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
            // The handler is assigned rather than added, so calling Initialize again replaces it
            // instead of stacking calls.
            shopBundleBannerView.OnItemTimeFinishedEvent = () => OnBundleFinished();
        }

        /// <summary>
        /// This has no effect unless the banner is set to show both the timer and the price.
        /// </summary>
        public void SwitchToShowTimeLeftOrPrice( bool showingTimeLeft )
        {
            shopBundleBannerView.SwitchToShowTimeLeftOrPrice( showingTimeLeft );
        }

        void OnBundleFinished()
        {
            if( BundleFinishedEvent != null )
            {
                BundleFinishedEvent();
            }
        }
    }
}
