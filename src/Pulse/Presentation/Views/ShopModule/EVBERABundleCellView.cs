/*
 * Fills a shop scroller cell for one EVBERA bundle from its item data: title, optional highlight
 * and promo labels, banner, count label and display price. A tap is sent on through
 * OnItemClickedEvent with the cell itself. Dependency injection on the cell's GameObject runs at
 * most once, on the first SetData. Later calls only refill the UI.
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
    public class EVBERABundleCellView : EnhancedScrollerCellView
    {
        [SerializeField] Text title;
        [SerializeField] GameObject hightlightTextLabel;
        [SerializeField] Text hightlightText;
        [SerializeField] GameObject promoTextLabel;
        [SerializeField] Text promoText;

        [SerializeField] SpriteProxy bannerSpriteProxy;

        [SerializeField] ItemPriceLabelController itemCountLabelController;
        [SerializeField] Text evberaPricelLabel;
        [SerializeField] Button button;

        bool injected = false;

        /// <summary>
        /// Set by SetData; EvberaShop and all of SetupUI read from it, so SetData has to run before
        /// either is used.
        /// </summary>
        ShopPopupEVBERAItemData data;

        public IEvberaShop EvberaShop { get { return data.EvberaShop; } }

        public Action<EVBERABundleCellView> OnItemClickedEvent;

        public void SetData(ShopPopupEVBERAItemData data)
        {
            Inject();
            this.data = data;

            SetupUI();
        }

        void SetupUI()
        {
            // Title, highlight, promo and count controls are optional on this prefab, so each is
            // filled only if it is assigned.
            if (title != null)
            {
                title.text = data.EvberaShop.Detail;
            }
            if(hightlightTextLabel != null)
            {
                hightlightText.text = data.EvberaShop.LocalizedHighlightText;
                // The highlight label is hidden when its text is null or empty, and shown
                // otherwise.
                hightlightTextLabel.SetActive(!string.IsNullOrEmpty(data.EvberaShop.LocalizedHighlightText));
            }
            if(promoTextLabel != null)
            {
                promoText.text = data.EvberaShop.LocalizedPromoText;
                // The promo label follows the same rule: hidden when its text is null or empty,
                // shown otherwise.
                promoTextLabel.SetActive(!string.IsNullOrEmpty(data.EvberaShop.LocalizedPromoText));
            }
            SetBanner();
            if(itemCountLabelController != null)
            {
                // The count label shows the bundle value as an EVBERA amount, with 1 as the third
                // argument.
                itemCountLabelController.SetItemPrice(data.EvberaShop.Value, BankConstants.ProductType.EVBERA, 1);
            }

            evberaPricelLabel.text = data.EvberaShop.DisplayPrice;
        }

        void SetBanner()
        {
            // A banner id of 0 means no banner, and the proxy is left with whatever asset it
            // already had.
            if (data.EvberaShop.BannerId != 0)
            {
                bannerSpriteProxy.ChangeAsset("shop~ascbanners", AssetPath.GetShopEVBERABannerAssetName(data.EvberaShop.BannerId), "full");
            }

            
        }

        /// <summary>
        /// Forwards the tap with this cell, so the listener can read EvberaShop.
        /// </summary>
        public void AttempPurchase()
        {
            // With no listener attached, a tap does nothing.
            if(OnItemClickedEvent != null)
            {
                OnItemClickedEvent(this);
            }
        }

        void Inject()
        {
            // The flag keeps Inject on this GameObject from running again on later SetData calls.
            if (!injected)
            {
                this.gameObject.Inject();

                injected = true;
            }
        }
    }
}
