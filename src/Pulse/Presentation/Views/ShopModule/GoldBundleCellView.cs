/*
 * Fills a shop scroller cell for one gold bundle: the name comes from its purchase data, alongside
 * highlight and promo text, a banner, a quantity label and a price label. SetData injects the
 * cell's dependencies once, stores the data and refills every field. A tap sends the cell itself
 * to OnItemClickedEvent so the listener can read GoldShop.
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
    public class GoldBundleCellView : EnhancedScrollerCellView
    {
        [SerializeField] Text title;
        [SerializeField] Text hightlightText;
        [SerializeField] Text promoText;
        [SerializeField] SpriteProxy bannerSpriteProxy;

        [SerializeField] ItemPriceLabelController itemCountLabelController;
        [SerializeField] ItemPriceLabelController itemPriceLabelController;
        [SerializeField] Button button;

        bool injected = false;

        ShopGoldItemData data;

        /// <summary>
        /// Only valid after SetData, since it reads through the stored data.
        /// </summary>
        public IGoldShop GoldShop
        {
            get
            {
                return data.GoldShop;
            }
        }

       

        public Action<GoldBundleCellView> OnItemClickedEvent;
        public void SetData(ShopGoldItemData data)
        {
            Inject();
            this.data = data;
            SetupUI();
        }

        void SetupUI() {
            IPurchase purchase = data.GoldShop.Purchase;
            // Unlike the EVBERA cell, every field here is filled without a null check, and the
            // highlight and promo texts are set without hiding empty labels.
            title.text = purchase.LocalizedName;
            hightlightText.text = data.GoldShop.LocalizedHighlightText;
            promoText.text = data.GoldShop.LocalizedPromoText;
            SetBanner();

            // The quantity label shows the purchase quantity as an ITEM amount for the purchase's
            // product id; the second label shows the item price.
            itemCountLabelController.SetItemPrice(purchase.Quantity, BankConstants.ProductType.ITEM, purchase.ProductId);
            itemPriceLabelController.SetItemPrice( purchase.ItemPrice);
        }

        void SetBanner()
        {
            // A banner id of 0 leaves the proxy's current asset in place.
            if(data.GoldShop.BannerId != 0)
            {
                bannerSpriteProxy.ChangeAsset("shop~goldbanners", AssetPath.GetShopGoldBannerAssetName(data.GoldShop.BannerId), "full");
            }
            
        }


        public void AttempPurchase()
        {
            if( OnItemClickedEvent != null )
            {
                OnItemClickedEvent( this );
            }
        }

        void Inject() {
            // Runs Inject on the GameObject only on the first SetData; the flag skips it
            // afterwards.
            if( !injected )
            {
                this.gameObject.Inject();

                injected = true;
            }
        }
    }
}
