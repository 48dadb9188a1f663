/*
 * Shows the shop's bundle campaigns as a scrolling list and alternates each bundle between its
 * price and its time left on a repeating timer. CreateDataList asks the shop popup controller for
 * bundles and builds one cell data entry per bundle, plus one banner asset descriptor each until
 * assets have been preloaded. The callback then leads to ProcessDataList, which either preloads
 * the banners and only then assigns itself as the scroller delegate, refreshes the scroller, or
 * shows the empty message. Cells are filled in CellViewVisibilityChanged, not in GetCellView. The
 * timer flips the public ShowingTimeLeft flag, and every cell data entry holds a reference back to
 * this controller.
 */
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.TimeModule;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public class ShopBundleTabController : ShopTabController, IEnhancedScrollerDelegate
    {
        public class CellType
        {
            public const string BUNDLE = "BUNDLE";
        }

        [Inject]
		private ITimerFactory _timerFactory;

        [SerializeField]
        private ExtendedTextController emptyListMessage;
        [SerializeField]
        private float timePriceInterval = 5;

        /// <summary>
        /// Stays null until CreateDataList first runs; Clear checks for this, but the scroller
        /// delegate methods index it directly, so the scroller must not query them earlier.
        /// </summary>
        private List<ShopBundleItemData> itemDataList;

        private ITimer timer;
        /// <summary>
        /// Records whether SwitchBetweenPriceAndTime is subscribed to Elapsed, so Setup and
        /// OnEnable never add it twice and OnDisable removes it only once.
        /// </summary>
        private bool timerListenerAdded;

        /// <summary>
        /// Starts false and flips each time the timer elapses.
        /// </summary>
        public bool ShowingTimeLeft { get; private set; }

        private void Start()
        {
            // Cell views get their data only through this callback, so it must be wired before any
            // cell becomes visible.
            myScroller.cellViewVisibilityChanged = CellViewVisibilityChanged;
        }

        public override void Setup(ShopController shopPopupController)
        {
            base.Setup(shopPopupController);

            // Repeated Setup calls reuse the existing timer instead of creating another, which
            // keeps the single Elapsed subscription valid.
            if (timer != null)
            {
                timer.Reset(false);
            }
            else
            {
                timer = _timerFactory.Create();
            }

            if (!timerListenerAdded)
            {
                timer.Elapsed += SwitchBetweenPriceAndTime;
				timerListenerAdded = true;
            }

            // Set to repeat every timePriceInterval (5 by default), then started with Reset(true).
            timer.autoReset = true;
            timer.duration = timePriceInterval;
            timer.Reset(true);
        }

        public override void OnEnable()
        {
            base.OnEnable();
			// Restores the handler that OnDisable removed; before the first Setup the timer is
			// null, so nothing happens here.
			if (timer != null && !timerListenerAdded)
			{
				timer.Elapsed += SwitchBetweenPriceAndTime;
				timerListenerAdded = true;
			}
        }

		private void OnDisable()
		{
			if (timer != null && timerListenerAdded)
			{
				timer.Elapsed -= SwitchBetweenPriceAndTime;
				timerListenerAdded = false;
			}
		}

        protected override IEnhancedScrollerDelegate GetDelegate
        {
            get { return this; }
        }

        protected override void CreateDataList(Action callback)
        {
            // Both lists are rebuilt on every call, so items from an earlier load are not kept.
            assetsToPreload = new List<AssetDescriptor>();
            itemDataList = new List<ShopBundleItemData>();

            shopPopupController.GetBundleShopItems(bundleItems =>
            {
                for (int i = 0; i < bundleItems.Count; ++i)
                {
                    itemDataList.Add(CreateCellData(bundleItems[i]));

                    // Descriptors are collected only while assetsPreloaded is false; for example,
                    // three bundles on the first load give three banner descriptors, and later
                    // loads add none.
                    if (!assetsPreloaded)
                    {
                        AssetDescriptor desc = new AssetDescriptor(AssetPath.GetShopBundleBannerBundleName(bundleItems[i].BundleShop.BannerId),
                                                                   "banner_ab", "full");
                        assetsToPreload.Add(desc);
                    }
                }

                // Called only after every bundle has been added, inside the asynchronous result.
                callback();
            });
        }

        protected override void ProcessDataList(bool jumpToZero)
        {
            // Non-empty and not preloaded: preload, then assign the delegate; non-empty and
            // preloaded: force a refresh; empty: reload so old cells are cleared, then show the
            // message.
            if (itemDataList.Count > 0)
            {
                emptyListMessage.Hide();

                if (!assetsPreloaded)
                {
                    PreloadAssets(assetsToPreload, () =>
                    {
                        // Assigning the delegate only after the banners finish loading means the
                        // scroller first asks for cells when their assets are available.
                        myScroller.Delegate = this;
                        StopLoading();
                    });
                }
                else
                {
                    myScroller.ForceRefresh(jumpToZero);
                    StopLoading();
                }
            }
            else
            {
                myScroller.ReloadData();
                emptyListMessage.Show();
                StopLoading();
            }
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        public void Clear()
        {
            if (itemDataList == null)
            {
                return;
            }

            itemDataList.Clear();
            this.myScroller.ReloadData();
        }

        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            return itemDataList[dataIndex].Size;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Only picks the prefab; data and handlers are set when the view becomes visible.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefab(itemDataList[dataIndex].CellType));
			return cellView;
        }

        private void CellViewVisibilityChanged(EnhancedScrollerCellView cellView)
        {
            // Only active views are filled; the handlers are assigned with = each time, so a
            // recycled view never holds more than one of each.
            if (cellView.active)
            {
                // The cast holds because CreateCellData produces only the BUNDLE cell type.
                ShopBundleItemView itemView = (ShopBundleItemView)cellView;
                itemView.SetData(itemDataList[cellView.dataIndex]);
                itemView.OnItemClickedEvent = HandleClickOnBundle;
                itemView.OnItemTimeFinishedEvent = HandleBannerTimerFinish;
            }
        }

        private ShopBundleItemData CreateCellData(IGamerBundleCampaign bundle)
        {
            ShopBundleItemData itemData = new ShopBundleItemData(bundle);
            // prefabSizes must contain the "BUNDLE" key or this lookup throws.
            itemData.Size = prefabSizes["BUNDLE"];
            itemData.CellType = "BUNDLE";
            itemData.BundleTabController = this;
            return itemData;
        }

        private void HandleClickOnBundle(IGamerBundleCampaign bundle)
        {
            shopPopupController.AttempBundlePurchase(bundle);
        }

        private void HandleBannerTimerFinish(ShopBundleItemView bannerView)
        {
            // When any banner's countdown ends, the whole list content is loaded again.
            LoadListContent(false);
        }

        private void SwitchBetweenPriceAndTime()
        {
            ShowingTimeLeft = !ShowingTimeLeft;
            // Only the visible cells are refreshed; other views get their data again when they
            // next become visible.
            myScroller.RefreshActiveCellViews();
            timer.Reset(true);
        }
    }
}
