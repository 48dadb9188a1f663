/*
 * Confirms the purchase of a shop item. Initialize sets up the price button and balance display
 * from the item's price. It then takes a reward info object from the factory for the item's name
 * and visual, moves that visual into the container and scales it by product type. OnDisable
 * returns the reward info to the factory. Each user action runs its optional event and then closes
 * the popup, and the back button acts as close.
 */
using System;
using System.Collections.Generic;
using BridaFen.MVP.Popups.Base;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.CurrencyModule.Controllers;
using BridaFen.Pulse.App.Factories;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Popups.Shop;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Shop
{
    public class ShopItemPurchasePopupController : BasePopupController<ShopItemPurchasePopupRequestData>
    {
        [SerializeField]
        private ConditionalPriceButtonController priceButtonController;
        [SerializeField]
        private BalanceController balanceController;
        [SerializeField]
        private Text itemName;
        [SerializeField]
        private Transform itemContainer;
        [Inject]
        private IRewardInfoFactory _rewardInfoFactory;

        /// <summary>
        /// Taken from the factory in Initialize and given back to it in OnDisable.
        /// </summary>
        private UIRewardInfo rewardInfo;
        /// <summary>
        /// Inspector entry that maps a product type to a uniform scale for its item visual.
        /// </summary>
        [Serializable]
        public class ItemAssetConfig
        {
            [SerializeField]
            public BankConstants.ProductType Type;
            [SerializeField]
            public float Scale;
        }

        [SerializeField]
        private List<ItemAssetConfig> itemAssetConfig = new List<ItemAssetConfig>();

        public override void Initialize()
        {
            priceButtonController.SetItemPrice(_modelData.ItemData.GamerShopItem.ItemPrice);
            balanceController.Configure(_modelData.ItemData.GamerShopItem.ItemPrice.ProductType, _modelData.ItemData.GamerShopItem.ItemPrice.ItemId);
            rewardInfo = _rewardInfoFactory.Create(_modelData.ItemData.GamerShopItem);
            itemName.text = rewardInfo.Name;
            SetupItemAsset();
        }

        private void OnDisable()
        {
            _rewardInfoFactory.ReturnObject(rewardInfo);
        }

        private void SetupItemAsset()
        {
            Transform item = rewardInfo.Transform;
            item.SetParent(itemContainer);
            // Called after the reparenting, so the rect fix applies under the new container.
            rewardInfo.FixRectTransform();
            // For example, a configured scale of 0.8 gives a localScale of (0.8, 0.8, 0.8).
            item.localScale = (GetScaleByItemType(rewardInfo.RewardType)) * Vector3.one;
        }

        private float GetScaleByItemType(BankConstants.ProductType type)
        {
            //by default, no scale
            float scale = 1;
            // The first entry with a matching type wins and later duplicates are ignored. With no
            // match, the scale stays 1.
            for (int i = 0; i < itemAssetConfig.Count; i++)
            {
                if (type == itemAssetConfig[i].Type)
                {
                    scale = itemAssetConfig[i].Scale;
                    break;
                }
            }
            return scale;
        }

        public void HandleCancelByUser()
        {
            if (_modelData.CancelEvent != null)
            {
                _modelData.CancelEvent();
            }
            Close();
        }

        public void HandleCloseByUser()
        {
            if (_modelData.CloseEvent != null)
            {
                _modelData.CloseEvent();
            }
            Close();
        }

        public void HandleAcceptByUser()
        {
            if (_modelData.AcceptEvent != null)
            {
                _modelData.AcceptEvent();
            }
            Close();
        }

        public override void HandleBackButton(out bool handled)
        {
            handled = true;
            // The back press is marked as consumed and is treated the same as the close action,
            // running CloseEvent before closing.
            HandleCloseByUser();
        }
    }
}
