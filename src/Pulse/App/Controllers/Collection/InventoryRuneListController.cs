/*
 * Feeds the rune tab of the collection inventory into an EnhancedScroller, acting as its delegate.
 * Initialize, and later RefreshList, rebuild an unfiltered list of rune rows from the rune
 * service, plus a separate list of empty-slot rows and an optional add-slot row. The runes are
 * then filtered by two dropdown predicates and sorted by the third dropdown's comparer, and the
 * slot rows are appended at the end. The scroller then calls GetNumberOfCells, GetCellViewSize and
 * GetCellView against that combined list, so the row positions kept for selling index into it.
 * Dropdown choices are saved to local storage and restored when the dropdowns are next set up.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.RuneModule;
using BridaFen.Pulse.Domain.RuneModule.Constants;
using BridaFen.Pulse.Domain.RuneModule.Services;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Collection
{
    public class InventoryRuneListController : InventoryTabController, EnhancedUI.EnhancedScroller.IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Source of PlayerRunes, read again on every rebuild of the content lists.
        /// </summary>
        [NotNull]
        [Inject]
        private IRuneService _runeService;

        /// <summary>
        /// Of the three dropdowns, sort picks a comparer from runeSortComparer, while filter and
        /// class each pick a predicate; ApplyFiltersAndSort reads the key each one currently holds.
        /// </summary>
        [UsedImplicitly]
        [SerializeField]
        private SortController sortDropDownController;

        [UsedImplicitly]
        [SerializeField]
        private SortController filterDropDownController;

        [UsedImplicitly]
        [SerializeField]
        private SortController classDropDownController;

        /// <summary>
        /// These identifiers are matched against each prefab's cellIdentifier, both to pick the
        /// prefab for a row and to decide in GetCellView which handler a view gets.
        /// </summary>
        public class CellType
        {
            public const string RUNE = "Rune";
            public const string SLOT = "Slot";
            public const string ADD = "Add";
        }

        /// <summary>
        /// The stored value has the form sortKey|filterKey|classKey; SortFilterSelected writes it
        /// and InitSortAndFilter splits it again.
        /// </summary>
        private const string LOCAL_FILTER_STORAGE_KEY = "RuneListFilters";

        /// <summary>
        /// Empty-slot rows plus the optional add-slot row, kept apart so that filtering and sorting
        /// never touch them and they always sit after the runes.
        /// </summary>
        private List<IRuneComparable> slotsAndPlusButtonDataList;
        /// <summary>
        /// One rune row per player rune, in service order, before any filter is applied.
        /// </summary>
        private List<IRuneComparable> unfilteredItemDataList;
        /// <summary>
        /// What the scroller displays: the filtered and sorted runes followed by the slot rows.
        /// Data indices from the scroller and entries in itemsToSellDataIndexList are positions in
        /// this list.
        /// </summary>
        private List<IRuneComparable> itemDataList;

        public override void Initialize()
        {
            // PostInjection has not run yet, so the injected services are not ready to build with.
            if (!injected)
            {
                return;
            }

            // Already built, so only the visible cells are repainted; the current lists and scroll
            // position are kept.
            if (initialized)
            {
                myScroller.RefreshActiveCellViews();
                return;
            }

            StartLoading();
            CreateContentDataList();

            // The dropdowns must hold their keys before ApplyFiltersAndSort reads CurrentSortKey
            // from them.
            if (!initialized)
            {
                InitSortAndFilter();
            }

            ApplyFiltersAndSort();

            // Slot rows are appended after filtering and sorting. With 5 runes, MaxGearCapacity 8
            // and FinalMaxGearCapacity 10, the scroller shows the filtered runes, then 3 empty
            // slots, then the add button.
            itemDataList.AddRange(slotsAndPlusButtonDataList);
            // The base PreloadAssets runs the callback at once, so the delegate is assigned and
            // initialized is set before Initialize returns.
            PreloadAssets(assetsToPreload, () =>
            {
                myScroller.Delegate = this;
                UpdateUI();
                StopLoading();
                initialized = true;
            });
        }

        /// <summary>
        /// Restores the dropdown selections saved by SortFilterSelected and falls back to index 0
        /// for any part that is missing or empty. A stored string that does not split into exactly
        /// three parts leaves all three indices at 0.
        /// </summary>
        private void InitSortAndFilter()
        {
            // set values to default
            var sortIndex   = 0;
            var classIndex  = 0;
            var filterIndex = 0;

            var localSortFilterString = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
            if (!string.IsNullOrEmpty(localSortFilterString))
            {
                var sortFilterData = localSortFilterString.Split('|');
                if (sortFilterData.Length == 3)
                {
                    var localSort   = sortFilterData[0];
                    var localFilter = sortFilterData[1];
                    var localClass  = sortFilterData[2];

                    if (!localSort.IsNullOrEmpty())
                    {
                        // The index is the key's position in the dictionary's key order, which is
                        // also the order the dropdown receives below.
                        sortIndex = RuneConstants.runeSortComparer.Keys.ToList().IndexOf(localSort);
                    }

                    if (!localFilter.IsNullOrEmpty())
                    {
                        filterIndex = RuneConstants.runeFilterPredicate.Keys.ToList().IndexOf(localFilter);
                    }

                    if (!localClass.IsNullOrEmpty())
                    {
                        classIndex = RuneConstants.classFilterPredicate.Keys.ToList().IndexOf(localClass);
                    }
                }
            }

            sortDropDownController.Setup(RuneConstants.runeSortComparer.Keys.ToList(), SortFilterSelected, OnSortExpand, sortIndex);
            filterDropDownController.Setup(RuneConstants.runeFilterPredicate.Keys.ToList(), SortFilterSelected, OnFilterExpand, filterIndex);
            classDropDownController.Setup(RuneConstants.classFilterPredicate.Keys.ToList(), SortFilterSelected, OnClassExpand, classIndex);
        }

        /// <summary>
        /// A rune stays only if both predicates pass; Sort then orders the survivors, and Reverse
        /// flips that order when the sort dropdown's reverse flag is on. FindAll returns a new
        /// list, so unfilteredItemDataList stays intact for the next pass.
        /// </summary>
        private void ApplyFiltersAndSort()
        {
            itemDataList = unfilteredItemDataList.FindAll(RuneConstants.runeFilterPredicate[filterDropDownController.CurrentSortKey]);
            itemDataList = itemDataList.FindAll(RuneConstants.classFilterPredicate[classDropDownController.CurrentSortKey]);
            itemDataList.Sort(RuneConstants.runeSortComparer[sortDropDownController.CurrentSortKey]);
            if (sortDropDownController.CurrentReverseSort)
            {
                itemDataList.Reverse();
            }

            // Counted before the slot rows are appended, so UpdateUI reports only the runes that
            // passed the filters.
            TotalItemCount = itemDataList.Count;
        }

        /// <summary>
        /// Includes the slot and add rows, since they are appended to itemDataList.
        /// </summary>
        public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// Does nothing before the first build. Otherwise it empties the lists and the scroller's
        /// recycled views and clears initialized, so the next Initialize rebuilds from scratch.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                StopLoading();

                itemDataList.Clear();
                itemsToSellDataIndexList.Clear();
                myScroller.ReloadData();
                myScroller.ClearRecycled();

                initialized = false;
            }
        }

        /// <summary>
        /// Every row is a RuneCellData whose size was copied from its prefab's RectTransform, so a
        /// vertical scroller takes the height and a horizontal one the width.
        /// </summary>
        public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedUI.EnhancedScroller.EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return ((RuneCellData) itemDataList[dataIndex]).size.y;
            }

            return ((RuneCellData) itemDataList[dataIndex]).size.x;
        }

        public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            var runeCellData = (RuneCellData) itemDataList[dataIndex];

            // Handlers are assigned on each call because the scroller hands back reused views.
            // SLOT views get neither data nor a handler.
            var cellView = scroller.GetCellView(GetPrefabViewByType(runeCellData.ItemType));
            switch (cellView.cellIdentifier)
            {
                case CellType.RUNE:
                    var runeItem = (InventoryRuneItemView) cellView;
                    runeItem.SetData(runeCellData);
                    runeItem.onItemClickedEvent = HandleClickOnRune;
                    break;
                case CellType.ADD:
                    var addItem = (InventoryRuneItemAddView) cellView;
                    addItem.onItemClickedEvent = HandleClickOnAddSlot;
                    break;
            }

            return cellView;
        }

        /// <summary>
        /// Rebuilds the rune rows, their icon asset descriptors and the slot rows from the current
        /// player and rune service state.
        /// </summary>
        protected override void CreateContentDataList()
        {
            assetsToPreload = new List<AssetDescriptor>();
            unfilteredItemDataList = new List<IRuneComparable>();
            var runes = _runeService.PlayerRunes;

            for (var i = 0; i < runes.Count; i++)
            {
                assetsToPreload.Add(new AssetDescriptor(AssetPath.GetRuneAssetBundleName(runes[i].IconID), AssetPath.GetRuneIconAssetPath(), string.Empty));
                unfilteredItemDataList.Add(CreateItemData(CellType.RUNE, runes[i]));
            }

            slotsAndPlusButtonDataList = new List<IRuneComparable>();
            // Free capacity becomes empty-slot rows. If the runes already meet or exceed
            // MaxGearCapacity, the result is zero or negative and no slot is added.
            var emptySlots = inventoryController.Gamer.MaxGearCapacity - unfilteredItemDataList.Count;
            for (var i = 0; i < emptySlots; i++)
            {
                slotsAndPlusButtonDataList.Add(CreateItemData(CellType.SLOT, null));
            }

            // Counts every rune from this rebuild, whatever the current filters hide.
            if (unfilteredItemDataList.Count + slotsAndPlusButtonDataList.Count < inventoryController.Gamer.FinalMaxGearCapacity)
            {
                // The add button is offered only while the total is below the final cap: 5 runes
                // plus 3 slots make 8, below a cap of 10, so it appears; at 10 it does not.
                slotsAndPlusButtonDataList.Add(CreateItemData(CellType.ADD, null));
            }

            StopLoading();
        }

        /// <summary>
        /// Follows the same build steps as Initialize, without the dropdown setup, and then cancels
        /// selling mode on the controller, since row positions may have shifted.
        /// </summary>
        protected override void RefreshList(bool jumpTozero = false)
        {
            CreateContentDataList();
            ApplyFiltersAndSort();
            itemDataList.AddRange(slotsAndPlusButtonDataList);

            myScroller.ForceRefresh(jumpTozero);
            UpdateUI();

            inventoryController.CancelSellingMode();
        }

        /// <summary>
        /// RuneProfile stays null for SLOT and ADD rows. The size comes from GetPrefabViewByType,
        /// so the prefabs list needs a prefab with this identifier.
        /// </summary>
        private RuneCellData CreateItemData(string type, IRuneProfile runeProfile)
        {
            var dataModel = new RuneCellData();
            dataModel.ItemType = type;
            dataModel.RuneProfile = runeProfile;
            dataModel.InventoryState = inventoryController.CurrentInventoryState;
            dataModel.size = GetPrefabViewByType(dataModel.ItemType).GetComponent<RectTransform>().rect.size;

            return dataModel;
        }

        /// <summary>
        /// Runs over the slot rows too, clearing every sale selection flag and copying in the
        /// current inventory state.
        /// </summary>
        protected override void UpdateItemDataState()
        {
            for (var i = 0; i < itemDataList.Count; i++)
            {
                var itemData = (RuneCellData) itemDataList[i];
                itemData.InventoryState = inventoryController.CurrentInventoryState;
                itemData.SelectedForSale = false;
            }
        }

        /// <summary>
        /// The capacity shown next to the rune count is the current slot capacity, not
        /// FinalMaxGearCapacity.
        /// </summary>
        protected override int InventoryCapacity => inventoryController.Gamer.MaxGearCapacity;

        /// <summary>
        /// Maps each stored row position back to its rune's UUID; a position that points at a
        /// non-rune row leaves that array entry at 0.
        /// </summary>
        public override long[] GetItemIdsToSell()
        {
            var itemIdToSell = new long[itemsToSellDataIndexList.Count];

            for (var i = 0; i < itemsToSellDataIndexList.Count; i++)
            {
                var itemToSell = (RuneCellData) itemDataList[itemsToSellDataIndexList[i]];
                if (itemToSell.ItemType.Equals(CellType.RUNE))
                {
                    itemIdToSell[i] = itemToSell.RuneProfile.UUID;
                }
            }

            return itemIdToSell;
        }

        public override void CleanData()
        {
            Clear();
        }

        /// <summary>
        /// Rebuilds the list once the purchase callback fires, so the slot and add rows reflect the
        /// new capacity.
        /// </summary>
        private void HandleClickOnAddSlot(InventoryRuneItemAddView addRuneView)
        {
            inventoryController.PurchaseRuneSlot(
                () =>
                {
                    RefreshList();
                });
        }

        private void HandleClickOnRune(InventoryRuneItemView runeView)
        {
            // The flag blocks further taps until the popup's onDone or the sell callback clears
            // it.
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;
                if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.LISTING)
                {
                    OpenItemPopup(runeView.runeCellData.RuneProfile, () => { proccessingClickedItem = false; });
                }
                else if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.SELLING)
                {
                    // A tap toggles the rune in or out of the sale selection; the sell panel is
                    // updated only when the selection changed.
                    HandleClickOnItemToSell(runeView, runeView.runeCellData.RuneProfile.SellValue,
                        listWasModified =>
                        {
                            if (listWasModified)
                            {
                                inventoryController.UpdateSellPanel();
                            }

                            proccessingClickedItem = false;
                        });
                }
            }
        }

        /// <summary>
        /// Passed to the details popup, so unequipping a rune there rebuilds the list.
        /// </summary>
        private void HandleRuneUnequipped(IRuneProfile unequippedRune)
        {
            RefreshList();
        }

        /// <summary>
        /// All three dropdowns share this callback. It ignores its arguments, saves the current
        /// keys of all three and then rebuilds.
        /// </summary>
        private void SortFilterSelected(string sortKey, bool reverseSort)
        {
            var sortFilterConcat = sortDropDownController.CurrentSortKey + "|" + filterDropDownController.CurrentSortKey + "|" + classDropDownController.CurrentSortKey;
            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, sortFilterConcat);

            RefreshList();
        }

        /// <summary>
        /// Each expand handler collapses the other two dropdowns, so only one is open at a time.
        /// </summary>
        private void OnSortExpand()
        {
            filterDropDownController.Expand(false);
            classDropDownController.Expand(false);
        }

        private void OnFilterExpand()
        {
            sortDropDownController.Expand(false);
            classDropDownController.Expand(false);
        }

        private void OnClassExpand()
        {
            filterDropDownController.Expand(false);
            sortDropDownController.Expand(false);
        }

        /// <summary>
        /// Pushes the rune details popup with a timed spinner overlay and passes onDone through to
        /// the popup request.
        /// </summary>
        private void OpenItemPopup(IRuneProfile runeProfile, System.Action onDone)
        {
            var runeDetailsRequest = _popupRequestService.GetRuneDetailsPopup("CollectionPopup", runeProfile, HandleRuneUnequipped, onDone);

            _popupService.Push(runeDetailsRequest, LoadingType.TimeBasedSpinnerOverlay, false, false);
        }
    }
}
