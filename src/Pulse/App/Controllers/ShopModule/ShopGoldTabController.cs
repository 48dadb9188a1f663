/*
 * Feeds the gold tab's scroller. CreateDataList fetches gold offers through the shop controller,
 * wraps each one in a ShopGoldItemData sized for the GOLD prefab and queues its banner for
 * preloading; the scroller delegate methods then read from that list. Clicking a cell starts a
 * gold purchase for the offer's purchase.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using EnhancedUI.EnhancedScroller;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopGoldTabController : ShopTabController, IEnhancedScrollerDelegate
    {
        public class CellType
        {
            public const string GOLD = "GOLD";
        }

        protected override IEnhancedScrollerDelegate GetDelegate
        {
            get { return this; }
        }

        private List<ShopGoldItemData> itemDataList;

        /// <summary>
        /// Both lists are rebuilt on every call; callback runs after all offers and banner
        /// descriptors have been added.
        /// </summary>
        protected override void CreateDataList(Action callback)
        {
            assetsToPreload = new List<AssetDescriptor>();
            itemDataList = new List<ShopGoldItemData>();

            shopPopupController.GetGoldShopItems((goldBundles) =>
            {
                for (int i = 0; i < goldBundles.Count; i++)
                {
                    itemDataList.Add(CreateCellData(goldBundles[i]));
                    //Preload banners
                    AssetDescriptor bannerAsset = new AssetDescriptor("shop~goldbanners", AssetPath.GetShopGoldBannerAssetName(goldBundles[i].BannerId), "full");
                    assetsToPreload.Add(bannerAsset);
                }

                callback();
            });
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// Empties the list and reloads the scroller so no stale cells remain; does nothing before
        /// the first CreateDataList.
        /// </summary>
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
            // Every gold row uses the GOLD prefab, so the cast to GoldBundleCellView relies on
            // that prefab carrying that view.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefab(ShopGoldTabController.CellType.GOLD));
            GoldBundleCellView bundleCellView = (GoldBundleCellView)cellView;
            bundleCellView.SetData(itemDataList[dataIndex]);
            // The handler is reassigned on each bind because the scroller recycles cell views.
            bundleCellView.OnItemClickedEvent = HandleClickOnBundle;
            return cellView;
        }

        private ShopGoldItemData CreateCellData(IGoldShop goldShop)
        {
            ShopGoldItemData itemData = new ShopGoldItemData(goldShop);
            itemData.Size = prefabSizes[ShopGoldTabController.CellType.GOLD];
            return itemData;
        }

        private void HandleClickOnBundle(GoldBundleCellView cellView)
        {
            // Passes the offer's Purchase object; the shop controller ignores it while another
            // purchase is running.
            shopPopupController.AttempGoldPurchase(cellView.GoldShop.Purchase);
        }
    }
}
