/*
 * Fills a scroller cell for one bundle campaign from its item data: name, call-out text and an
 * embedded banner view. The price-or-timer choice is read from the data's bundle tab controller on
 * setup and again on each RefreshCellView. A tap sends the campaign itself to OnItemClickedEvent.
 * The banner's time-finished event is sent on with this cell.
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
    public class ShopBundleItemView : EnhancedScrollerCellView
    {
        [SerializeField] ShopBundleBannerView shopBundleBannerView;
        [SerializeField] Text bundleName;
        [SerializeField] Text bundleCallOut;

        bool injected = false;

        ShopBundleItemData data;

        /// <summary>
        /// Unlike the other shop cells, the click event carries the campaign instead of the cell.
        /// </summary>
        public Action<IGamerBundleCampaign> OnItemClickedEvent;
        public Action<ShopBundleItemView> OnItemTimeFinishedEvent;

        public void SetData( ShopBundleItemData data )
        {
            Inject();
            this.data = data;
            SetupUI();
        }

        void SetupUI()
        {
            bundleName.text = data.Bundle.BundleShop.LocalizedBundleName;
            bundleCallOut.text = data.Bundle.BundleShop.LocalizedCalloutText;

            shopBundleBannerView.Initialize( data.Bundle );
            // Assignment replaces the handler left by an earlier SetData, so only the current cell
            // forwards the event.
            shopBundleBannerView.OnItemTimeFinishedEvent = () => OnItemTimeFinishedEventHandler();
            // Matches the new cell to the tab-wide price-or-timer state, so it agrees with the
            // cells already shown.
            shopBundleBannerView.SwitchToShowTimeLeftOrPrice(data.BundleTabController.ShowingTimeLeft);
        }

        public void AttempPurchase()
        {
            if( OnItemClickedEvent != null )
            {
                OnItemClickedEvent( this.data.Bundle );
            }
        }

        void Inject()
        {
            // Injection runs only on the first SetData.
            if( !injected )
            {
                this.gameObject.Inject();

                injected = true;
            }
        }

        void OnItemTimeFinishedEventHandler()
        {
            if( OnItemTimeFinishedEvent != null )
            {
                OnItemTimeFinishedEvent(this);
            }
        }

        /// <summary>
        /// Called by the scroller to refresh the cell; it only reapplies the tab's current
        /// price-or-timer state to the banner.
        /// </summary>
        public override void RefreshCellView()
        {
            this.shopBundleBannerView.SwitchToShowTimeLeftOrPrice(this.data.BundleTabController.ShowingTimeLeft);
        }
    }
}
