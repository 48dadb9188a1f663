/*
 * Drives one shop tab's scroller list behind a locked spinner overlay. LoadListContent measures
 * cell heights once, asks the subclass to build its data through CreateDataList, and then
 * ProcessDataList preloads sprites on the first load and only refreshes the scroller after that.
 * Each stage continues through a callback, so the spinner stays up until the last step calls
 * StopLoading. Setup must supply the ShopController before OnEnable will reload anything.
 * Subclasses supply the data list, the scroller delegate and the sprites to fetch.
 */
using System;
using BridaFen.ABLib;
using BridaFen.Infrastructure;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.MVP.Popups;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Services;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.RewardModule.Services;
using BridaFen.Pulse.Presentation.Views.Rewards;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.LoadingModule;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
    public abstract class ShopTabController : RadioSubmenu
    {
        const int PRELOAD_WAIT_LIMIT = 40;
        const float PRELOAD_WAIT_TIME = 7.0f;
        const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;

        [Inject]
        protected ILoadingService _loadingService;


        [SerializeField]
        protected ShopController.TabType tabType;

        [SerializeField]
        protected List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        [SerializeField]
        protected EnhancedScroller myScroller;

        [SerializeField]
        protected bool keepCellAspectRatio;

        /// <summary>
        /// Holds one cell height per prefab cellIdentifier, filled in by CalculateCellSize.
        /// </summary>
        protected Dictionary<string, float> prefabSizes;

        protected List<ICancelableOperation> loadingAssetOps;
        protected List<AssetDescriptor> assetsToPreload;

        /// <summary>
        /// These two flags are set once and never cleared in this class, so sprite preloading and
        /// cell measuring run only on the first load and later loads go straight to refreshing.
        /// </summary>
        protected bool assetsPreloaded;
        protected bool cellSizeCalculated;

        protected ShopController shopPopupController;


        private LoadingType loadingType = LoadingType.TimeBasedSpinnerOverlay;

        /// <summary>
        /// Until Setup runs, the controller field is null, so an enable that comes first loads
        /// nothing.
        /// </summary>
        public virtual void OnEnable()
        {
            if (shopPopupController != null)
            {

                LoadListContent();
            }
        }

        public virtual void Setup(ShopController shopPopupController)
        {
            this.shopPopupController = shopPopupController;
        }
        public ShopController.TabType GetTabType()
        {
            return tabType;
        }

        public void LoadListContent(bool jumpToZero = false)
        {
            // A load that is still running is stopped first, so its lock and spinner are released
            // before a new one starts.
            if (_loadingService.IsLoading)
            {
                StopLoading();
            }
            StartLoading();
            if (cellSizeCalculated)
            {

                CreateDataList(() => ProcessDataList(jumpToZero));
            }
            else
            {

                CalculateCellSize(() => CreateDataList(() => ProcessDataList(jumpToZero)));
            }

        }

        protected virtual void ProcessDataList(bool jumpToZero)
        {
            if (!assetsPreloaded)
            {
                // Nothing in this class assigns assetsToPreload, so whatever the subclass's
                // CreateDataList left in it is what gets fetched.
                PreloadAssets(assetsToPreload, () =>
                {
                    // The scroller gets its delegate only once the sprites have arrived; later
                    // loads keep that delegate and just force a refresh.
                    myScroller.Delegate = GetDelegate;

                    StopLoading();
                });
            }
            else
            {
                
                myScroller.ForceRefresh(jumpToZero);
                StopLoading();
            }
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType, null, null);
            // The service is locked after it starts and unlocked before it stops, so StartLoading
            // and StopLoading are meant to be called in pairs.
            _loadingService.LockLoading(true);
        }

        protected void StopLoading()
        {
            _loadingService.LockLoading(false);
            _loadingService.StopLoading(loadingType);
        }

        protected abstract void CreateDataList(Action callback);

        protected abstract IEnhancedScrollerDelegate GetDelegate { get; }

        protected void PreloadAssets(List<AssetDescriptor> preloadedAssets, Action doneCb)
        {
            // Keeps the returned cancelable operations. assetsPreloaded is set before doneCb runs,
            // so any reload started from the callback takes the refresh branch.
            this.loadingAssetOps = AssetBundleManager.instance.PreloadAssets<UnityEngine.Sprite>(
                preloadedAssets, PRELOAD_WAIT_LIMIT, PRELOAD_WAIT_TIME, AssetBundlePriorityType.High,
                null, () =>
                {
                    assetsPreloaded = true;
                    doneCb?.Invoke();
                }
            );
        }

        protected virtual EnhancedScrollerCellView GetPrefab(string identifier = null)
        {
            foreach (EnhancedScrollerCellView prefab in this.prefabs)
            {
                // With the default null identifier nothing matches, because string.Equals(null) is
                // false, and the method returns null.
                if (prefab.cellIdentifier.Equals(identifier))
                {
                    return prefab;
                }
            }
            return null;
        }

        protected virtual void CalculateCellSize(Action onDone)
        {
            Dictionary<string, Vector2> prefabVectorSizes = new Dictionary<string, Vector2>(prefabs.Count);
            for (int i = 0; i < prefabs.Count; i++)
            {
                // Dictionary.Add throws if two prefabs share a cellIdentifier.
                prefabVectorSizes.Add(prefabs[i].cellIdentifier, prefabs[i].GetComponent<RectTransform>().rect.size);
            }

            prefabSizes = new Dictionary<string, float>(prefabs.Count);
            if (keepCellAspectRatio)
            {
                // The height scales with the space the scroller reports. For example, a 360×120
                // prefab with 720 units of space gets 720 × 120 / 360 = 240.
                myScroller.GetContainerSpace((space) =>
                {
                    foreach (var pair in prefabVectorSizes)
                    {
                        prefabSizes.Add(pair.Key, (space * pair.Value.y / pair.Value.x));
                    }
                    cellSizeCalculated = true;
                    onDone();
                });
            }
            else
            {
                foreach (var pair in prefabVectorSizes)
                {
                    // Without aspect scaling, each prefab's own rect height is used as is.
                    prefabSizes.Add(pair.Key, (pair.Value.y));
                }
                cellSizeCalculated = true;
                onDone();
            }
        }
    }
}
