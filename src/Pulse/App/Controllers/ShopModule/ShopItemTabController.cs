/*
 * Feeds the item tab's scroller with shop items limited to one currency at a time. CreateDataList
 * fetches every shop item, keeps those priced in the selected currency, picks a CARD or ITEM
 * prefab per product type and queues character art for preloading; the currency buttons change the
 * filter and reload. Cell views send detail, purchase and timer-expiry events back here, which
 * open character details, start a purchase through the shop controller or reload the list.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopItemTabController : ShopTabController, IEnhancedScrollerDelegate
    {
        public class CellType
        {
            public const string CARD = "CARD";
            public const string ITEM = "ITEM";
            public const string EMPTY = "EMPTY";
        }

        /// <summary>
        /// Each button's CurrencyId is compared with CurrentCurrencyFilter to decide which one is
        /// active.
        /// </summary>
        [SerializeField]
        private List<ShopItemCurrencyTabController> currencyTabButton = new List<ShopItemCurrencyTabController>();

        [SerializeField]
        private LocalizationController descriptionLabel;

        /// <summary>
        /// Maps a currency id to the localization key shown in descriptionLabel; the first matching
        /// entry wins.
        /// </summary>
        [SerializeField]
        private List<CurrencyDescEntry> currencyDescriptions = new List<CurrencyDescEntry>();

        [Serializable]
        private class CurrencyDescEntry
        {
            [SerializeField]
            private BankConstants.CurrencyType CurrencyType;

            [SerializeField]
            public string currencyDescKey;

            public int CurrencyId
            {
                get
                {
                    return (int)CurrencyType;
                }

            }
        }

        /// <summary>
        /// Currency id used to filter items; it starts at 2 and is replaced by the id of whichever
        /// currency button is pressed.
        /// </summary>
        private int CurrentCurrencyFilter = 2;

        /// <summary>
        /// Wires every button to PressItemCurrencyButton and marks the one matching the starting
        /// filter as active.
        /// </summary>
        void Start()
        {
            for (int i = 0; i < currencyTabButton.Count; ++i)
            {
                currencyTabButton[i].OnClickCurrencyTab = PressItemCurrencyButton;
                currencyTabButton[i].SetEnabled(currencyTabButton[i].CurrencyId == CurrentCurrencyFilter);
            }
        }

        protected override IEnhancedScrollerDelegate GetDelegate
        {
            get { return this; }
        }

        private List<ShopPopupShopItemData> itemDataList;

        protected override void CreateDataList(Action callback)
        {
            // Preload descriptors are reset only before the first preload, so character assets are
            // not queued again on reloads.
            if(!assetsPreloaded)
            {
                assetsToPreload = new List<AssetDescriptor>();
            }

            itemDataList = new List<ShopPopupShopItemData>();

            shopPopupController.GetShopItems((itemShopList) =>
            {
                SetupCurrencyDescription();
                if (itemShopList.Count > 0)
                {
                    for (int i = 0; i < itemShopList.Count; i++)
                    {
                        RegisterItem(itemShopList[i]);
                    }
                }
                else
                {
                    // An empty response yields one EMPTY placeholder row with no item; if items
                    // exist but none match the currency, the list stays empty.
                    itemDataList.Add(new ShopPopupShopItemData(null, prefabSizes[CellType.EMPTY], CellType.EMPTY));
                }

                callback();
            });
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return itemDataList[dataIndex].Size;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // The prefab is chosen per row from its CellType.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefab(itemDataList[dataIndex].CellType));
            ShopItemBaseItemView itemView;

            // Only CARD and ITEM views get data and event handlers; EMPTY rows are returned as
            // they come from the prefab.
            switch (cellView.cellIdentifier)
            {
                case CellType.CARD:
                case CellType.ITEM:
                    itemView = (ShopItemBaseItemView)cellView;
                    itemView.SetData(itemDataList[dataIndex]);
                    itemView.ClickOnItemDetailEvent = HandleOpenItemDetail;
                    itemView.ClickOnItemPurchaseEvent = HandlePurchaseItem;
                    itemView.OnItemTimeFinishedEvent = HandleItemTimerFinish;
                    break;
                case CellType.EMPTY:
                default: break;
            }

            return cellView;
        }

        /// <summary>
        /// Maps product types to a prefab: characters use CARD, and the other listed types use
        /// ITEM. Character art is queued for preloading before the currency check, so it is
        /// preloaded even for items that are filtered out.
        /// </summary>
        private void RegisterItem(IGamerShopItem item)
        {
            string cellType = null;
            switch (item.ProductType)
            {
                case BankConstants.ProductType.ITEM:
                case BankConstants.ProductType.ESSENCE:
                case BankConstants.ProductType.RUNE:
                case BankConstants.ProductType.EVBERA:
                case BankConstants.ProductType.CARDBACK:
                    cellType = CellType.ITEM;
                    break;
                case BankConstants.ProductType.CHARACTER:
                    cellType = CellType.CARD;

                    if (!assetsPreloaded)
                    {
                        AssetDescriptor characterAsset = new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(item.ProductId, CharacterConstants.CardResolution.Low_Res), AssetPath.GetCharacterAssetPathByResolution(CharacterConstants.CardResolution.Low_Res), AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Full));
                        assetsToPreload.Add(characterAsset);
                    }
                    break;
            }

            // Only items priced in the selected currency become rows; for example, with filter 2,
            // an item with CurrencyId 3 is skipped.
            if (item.CurrencyId == CurrentCurrencyFilter)
            {
                var itemData = new ShopPopupShopItemData(item, prefabSizes[cellType], cellType);
                itemDataList.Add(itemData);
            }
        }

        private void HandlePurchaseItem(ShopPopupShopItemData data)
        {
            // When the purchase flow finishes, the list is reloaded so it reflects the purchase.
            shopPopupController.AttempItemPurchase(data, () => { LoadListContent(false); });
        }

        private void HandleOpenItemDetail(ShopPopupShopItemData data)
        {
            // Only character products have a detail view; other products just log an error.
            if (shopPopupController != null && data.GamerShopItem.ProductType == BankConstants.ProductType.CHARACTER)
            {
                shopPopupController.ShowCharacterDetails(data.GamerShopItem.ProductId);
            }
            else
            {
                Debug.LogError("HandleOpenItemDetail for items not implemented yet.");
            }
        }

        void HandleItemTimerFinish()
        {
            LoadListContent(false);
        }

        /// <summary>
        /// Updates the filter and the button states before reloading the list.
        /// </summary>
        private void PressItemCurrencyButton(int currencyId)
        {
            CurrentCurrencyFilter = currencyId;

            for (int i = 0; i < currencyTabButton.Count; ++i)
            {
                currencyTabButton[i].SetEnabled(currencyTabButton[i].CurrencyId == CurrentCurrencyFilter);
            }
            LoadListContent(true);
        }

        /// <summary>
        /// Linear search over currencyDescriptions; returns null when no entry has the id.
        /// </summary>
        private string GetCurrencyDescByType(int currencyId)
        {
            for (int i = 0; i < currencyDescriptions.Count; ++i)
            {
                if (currencyDescriptions[i].CurrencyId == currencyId)
                {
                    return currencyDescriptions[i].currencyDescKey;
                }
            }
            return null;
        }

        private void SetupCurrencyDescription()
        {
            // Runs on each fetch, so the description follows the current filter; it is skipped
            // when no label is assigned.
            if (descriptionLabel != null)
            {
                descriptionLabel.LocalizeText(GetCurrencyDescByType(CurrentCurrencyFilter));
            }
        }
    }
}
