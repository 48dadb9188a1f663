/*
 * Base for the collection inventory tabs, each driving one EnhancedScroller of items. Subclasses
 * supply CreateContentDataList, UpdateItemDataState, InventoryCapacity, GetItemIdsToSell and the
 * Initialize flow. This class handles enable and disable, listening for gamer updates, the shared
 * sell selection and the item-count display. RefreshList and the sell helpers use the
 * InventoryController handed over in Setup. The sell selection is kept as a list of scroller data
 * indices with a running gold total; HandleClickOnItemToSell toggles it, and it is cleared when
 * sell mode finishes or is cancelled.
 */
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using EnhancedUI.EnhancedScroller;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Collection
{
    public abstract class InventoryTabController : Common.RadioSubmenu
    {
        [Inject]
        protected ILoadingService _loadingService;

        [Inject]
        protected IPopupRequestService _popupRequestService;

        [Inject]
        protected IPopupService _popupService;

        [Inject]
        protected ILocalizationService _localizationService;

        [Inject]
        protected ISceneRequestService _sceneRequestService;

        [Inject]
        protected IScreenNavigationService _screenNavigationService;

        [Inject]
        protected ILocalStorageService _localStorageService;

        [Inject]
        protected IDataModelService _dataModelService;

        [SerializeField]
        protected EnhancedScroller myScroller;

        [UsedImplicitly]
        [SerializeField]
        protected InventoryTabView viewHandler;

        /// <summary>
        /// Candidate cell prefabs, looked up by cellIdentifier in GetPrefabViewByType.
        /// </summary>
        [SerializeField]
        protected List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        [UsedImplicitly]
        [SerializeField]
        public InventoryController.InventoryType InventoryType;

        /// <summary>
        /// Set by subclasses after their first build; OnEnable rebuilds the list only once it is
        /// true.
        /// </summary>
        protected bool initialized;
        private const int PRELOAD_WAIT_LIMIT = 40;
        private const float PRELOAD_WAIT_TIME = 7.0f;
        private const BridaFen.ABLib.AssetBundlePriorityType PRELOAD_PRIORITY = BridaFen.ABLib.AssetBundlePriorityType.High;
        private List<BridaFen.ABLib.ICancelableOperation> loadingAssetOps;

        protected InventoryController inventoryController;
        /// <summary>
        /// Positions in the subclass's displayed list of the rows picked for sale, not item ids.
        /// </summary>
        protected List<int> itemsToSellDataIndexList = new List<int>();
        /// <summary>
        /// Keeps a second item tap from being handled while one is still in progress.
        /// </summary>
        protected bool proccessingClickedItem;
        protected List<AssetDescriptor> assetsToPreload;
        /// <summary>
        /// Set after Zenject injection; subclasses check it before building.
        /// </summary>
        protected bool injected;

        [PostInject]
        private void PostInjection()
        {
            injected = true;
        }

        public abstract void Initialize();

        /// <summary>
        /// Resets the tap guard and registers the gamer-update handler. It must come before any
        /// refresh, since RefreshList calls into the controller.
        /// </summary>
        public virtual void Setup(InventoryController controller)
        {
            proccessingClickedItem = false;
            inventoryController = controller;
            SetupListeners();
        }

        /// <summary>
        /// Entering sell mode only updates row state and repaints the visible cells; the list is
        /// not rebuilt.
        /// </summary>
        public virtual void HandleStartSellMode(System.Action onDone)
        {
            UpdateItemDataState();
            myScroller.RefreshActiveCellViews();
            onDone?.Invoke();
        }

        /// <summary>
        /// Skips the first enable, before injection has run; later enables rebind the listener,
        /// rebuild the list once initialized and scroll to the top.
        /// </summary>
        private void OnEnable()
        {
            if (_dataModelService == null)
            {
                return;
            }

            SetupListeners();
            if (initialized)
            {
                RefreshList();
            }
            GoToTheTop();
        }


        /// <summary>
        /// Unregisters so that a hidden tab does not react to gamer updates; OnDestroy repeats the
        /// same call.
        /// </summary>
        public virtual void OnDisable()
        {
            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        public void OnDestroy()
        {
            if (_dataModelService != null)
            {
                _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            }
        }

        /// <summary>
        /// Rebuilds and passes true as jumpTozero; SoftRefresh rebuilds with false.
        /// </summary>
        public virtual void ForceRefresh()
        {
            RefreshList(true);
        }

        public virtual void SoftRefresh()
        {
            RefreshList();
        }

        /// <summary>
        /// Jumps only when the scroller is not already at position 0.
        /// </summary>
        public void GoToTheTop()
        {
            if (myScroller.ScrollPosition != 0)
            {
                myScroller.JumpToDataIndex(0);
            }
        }

        public abstract void CleanData();

        /// <summary>
        /// Unlike cancelling, finishing rebuilds the list, so rows are recreated from current data
        /// after the selection is cleared.
        /// </summary>
        public virtual void HandleFinishSellMode(System.Action onDone)
        {
            ResetItemsToSell();
            UpdateItemDataState();
            RefreshList();
            onDone?.Invoke();
        }

        public virtual void HandleCancelSellingMode(System.Action onDone)
        {
            ResetItemsToSell();
            UpdateItemDataState();
            myScroller.RefreshActiveCellViews();
            onDone?.Invoke();
        }

        /// <summary>
        /// Clears the selected positions and their gold total together, so the two stay in step.
        /// </summary>
        private void ResetItemsToSell()
        {
            itemsToSellDataIndexList.Clear();
            TotalGoldForSelectedItems = 0;
        }

        public virtual int SelectedItemCount => itemsToSellDataIndexList.Count;

        public int MaxItemsToSell => inventoryController.MaxItemsToSell;

        public int TotalItemCount { get; protected set; }

        public int TotalGoldForSelectedItems { get; protected set; }

        public abstract long[] GetItemIdsToSell();

        /// <summary>
        /// Shows TotalItemCount against the capacity the subclass reports.
        /// </summary>
        public virtual void UpdateUI()
        {
            viewHandler.UpdateItemCount(TotalItemCount, InventoryCapacity);
        }

        /// <summary>
        /// Unregistering first keeps at most one registration when both Setup and OnEnable call
        /// this.
        /// </summary>
        private void SetupListeners()
        {
            _dataModelService.UnregisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
            _dataModelService.RegisterServerDataModelOnUpdateHandler<IGamer>(HandleGamerUpdated);
        }


        protected abstract void CreateContentDataList();

        /// <summary>
        /// Default rebuild without filtering; it also cancels any sell mode on the controller.
        /// </summary>
        protected virtual void RefreshList(bool jumpTozero = false)
        {
            CreateContentDataList();
            myScroller.ForceRefresh(jumpTozero);
            UpdateUI();
            inventoryController.CancelSellingMode();
        }

        /// <summary>
        /// Toggles one item in the sale selection: an index already selected is removed and its
        /// value subtracted, otherwise it is added while under MaxItemsToSell. With a limit of 3
        /// and 3 already picked, a new tap changes nothing and passes false, though the tap sound
        /// still plays. An item that cannot be sold only plays the error sound. onDone is called
        /// synchronously in every case.
        /// </summary>
        protected void HandleClickOnItemToSell(AbstractInventoryItemView itemController, int sellValue, System.Action<bool> onDone)
        {
            bool listWasModified = false;

            if (itemController.CanBeSold)
            {
                if (itemsToSellDataIndexList.Contains(itemController.dataIndex))
                {
                    itemsToSellDataIndexList.Remove(itemController.dataIndex);
                    TotalGoldForSelectedItems -= sellValue;
                    itemController.Selected = false;
                    listWasModified = true;
                }
                else if (itemsToSellDataIndexList.Count < inventoryController.MaxItemsToSell)
                {
                    itemsToSellDataIndexList.Add(itemController.dataIndex);
                    TotalGoldForSelectedItems += sellValue;
                    itemController.Selected = true;
                    listWasModified = true;
                }

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_tap);
            }
            else
            {
                AudioTriggerExtensions.PlaySfx(AudioTrigger.Error);
            }

            onDone(listWasModified);
        }

        protected abstract void UpdateItemDataState();

        /// <summary>
        /// Linear search by cellIdentifier that returns null when no prefab matches.
        /// </summary>
        protected EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for (var i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Calls doneCb right away without using the list, so callers carry on synchronously.
        /// </summary>
        protected void PreloadAssets(List<AssetDescriptor> preloadedAssets, System.Action doneCb)
        {
            doneCb();
        }

        /// <summary>
        /// Gamer updates rebuild only a visible tab; a hidden tab catches up in OnEnable once
        /// initialized.
        /// </summary>
        protected void HandleGamerUpdated(object collectionObject)
        {
            if (isActiveAndEnabled)
            {
                RefreshList();
            }
        }

        protected void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        protected void StopLoading()
        {
            _loadingService.StopLoading(loadingType);
        }

        protected abstract int InventoryCapacity { get; }
    }
}
