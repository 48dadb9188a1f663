/*
 * Builds a checklist of every master-data character for an EnhancedScroller and acts as the
 * scroller's delegate. CreateListData marks each character as locked when its id is absent from
 * the gamer's collection records, and it writes an owned/total count label. ApplyFiltersAndSort
 * then applies two dropdown predicates and a dropdown comparer, all looked up by key in
 * CollectionConstants. Start runs the first Initialize, and after Reset the next OnEnable rebuilds
 * the list. Dropdown choices are saved to local storage after each selection and restored once, on
 * the first initialization. Clicking a card opens a details popup that pages through the visible
 * list.
 */
using BridaFen.ABLib;
using BridaFen.Pulse.App.Common.Services;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.CollectionModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.App.Controllers.Collection;
using EnhancedUI.EnhancedScroller;
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Infrastructure.LocalStorage.Services;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.App.Controllers.Checklist
{
    public class CollectionChecklistController : MonoBehaviour, IEnhancedScrollerDelegate
    {

        #region Injects

        [Inject]
        private IPopupRequestService _popupRequestService = null;

        [Inject]
        private IPopupService _popupService;

        [Inject]
        private ICharacterService _characterService = null;

        [Inject]
        private IGamerService _gamerService = null;

        [Inject]
        private ILocalStorageService _localStorageService = null;

        [Inject]
        private ILoadingService _loadingService = null;

        #endregion

        #region Constants

        /// <summary>
        /// Holds the stored value "sortKey|filterKey|classKey". SortFilterSelected writes it and
        /// InitSortAndFilter parses it.
        /// </summary>
        private const string LOCAL_FILTER_STORAGE_KEY = "ChecklistCardFilters";
        private const int PRELOAD_WAIT_LIMIT = 70;
        private const float PRELOAD_WAIT_TIME = 7f;
        private const CharacterConstants.CardResolution CARD_RESOLUTION = CharacterConstants.CardResolution.Low_Res;
        private const CharacterConstants.CharacterAssetType CARD_ASSET_TYPE = CharacterConstants.CharacterAssetType.Full;
        private const AssetBundlePriorityType PRELOAD_PRIORITY = AssetBundlePriorityType.High;

        #endregion

        #region Serialize

        [SerializeField]
        protected EnhancedScroller myScroller;

        [SerializeField]
        protected List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        [SerializeField]
        private Text cardCountLabel;

        [SerializeField]
        private SortController sortDropDownController;

        [SerializeField]
        private SortController filterDropDownController;

        [SerializeField]
        private SortController classDropDownController;

        #endregion

        #region Local vars

        /// <summary>
        /// Has one entry per master-data character and is rebuilt by each CreateListData; it is
        /// never filtered in place.
        /// </summary>
        private List<ICharacterComparable> unfilteredItemDataList;
        /// <summary>
        /// Holds the filtered and sorted view that every scroller delegate method indexes. It stays
        /// null until the first ApplyFiltersAndSort.
        /// </summary>
        private List<ICharacterComparable> itemDataList;
        /// <summary>
        /// Blocks further card clicks while a details popup is pending. It is cleared by the popup
        /// callback, by OnEnable, or when the clicked view has no data.
        /// </summary>
        private bool proccessingClickedItem;
        /// <summary>
        /// Set by Reset; OnEnable rebuilds only when this is set.
        /// </summary>
        private bool reloading = false;

        /// <summary>
        /// Lets Initialize detect its first run, so the dropdowns are set up only once.
        /// </summary>
        private bool initialized = false;
        private LoadingType loadingType = LoadingType.SpinnerOverlay;

        #endregion

        #region Unity Lifecycle

        /// <summary>
        /// The first OnEnable runs before Start while initialized is still false, so only later
        /// re-enables after a Reset rebuild here.
        /// </summary>
        private void OnEnable()
        {
            proccessingClickedItem = false;
            if (initialized && reloading == true)
            {
                Initialize();
            }
        }

        private void Start()
        {
            Initialize();
        }

        #endregion

        #region Controller Interface

        public void Reset()
        {
            reloading = true;
        }

        /// <summary>
        /// firstTime is captured before initialized is set. Inside the callback, InitSortAndFilter
        /// must run before ApplyFiltersAndSort, which reads the dropdowns' current keys. The
        /// delegate is assigned last, so the scroller only queries once itemDataList exists.
        /// </summary>
        public void Initialize()
        {
            // Reset the scroller to the top
            myScroller.JumpToDataIndex(0, 0, 0, true, EnhancedScroller.TweenType.immediate);

            reloading = false;
            var firstTime = !initialized;
            initialized = true;

            // CreateListData calls this callback synchronously, just before it returns.
            CreateListData(() =>
            {
                if (firstTime) InitSortAndFilter();
                ApplyFiltersAndSort();
                myScroller.Delegate = this;
            });
        }

        #endregion

        #region List Creation/Modification

        /// <summary>
        /// Each character gets one item, locked or not. Owning records 4 and 7 out of characters 4,
        /// 5 and 7 locks only 5.
        /// </summary>
        private void CreateListData(Action doneCb)
        {
            StartLoading();
            IGamerCollection gamerCollection = _gamerService.GetGamerCollection();
            List<ICharacter> fullCharacterCollection = _characterService.GetMasterDataCharacterModels();
            List<AssetDescriptor> assetsToPreload = new List<AssetDescriptor>();

            unfilteredItemDataList = new List<ICharacterComparable>();
            bool lockedCard;
            foreach (ICharacter character in fullCharacterCollection)
            {
                // Does a linear scan of the records for each character; locked is true when no
                // record equals the character's id.
                lockedCard = !gamerCollection.Records.Any(x => { return (x == character.Id); });
                unfilteredItemDataList.Add(CreateItemData(character, lockedCard));
                assetsToPreload.Add(new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(character.Id, CharacterConstants.CardResolution.Low_Res), "low_res_ab", AssetPath.GetCharacterAssetName(CharacterConstants.CharacterAssetType.Full)));
            }

            // Counts records, not matched characters: 12 records and 80 master characters show
            // "12/80".
            cardCountLabel.text = gamerCollection.Records.Length + "/" + fullCharacterCollection.Count;

            StopLoading();
            doneCb();
        }

        private void StartLoading()
        {
            _loadingService.StartLoading(loadingType);
        }

        private void StopLoading()
        {
            _loadingService.StopLoading(loadingType, LoadingSystemType.All);
        }

        /// <summary>
        /// All three selections stay at index 0 unless the stored string splits into exactly three
        /// parts. Each non-empty part becomes its key's position in the matching dictionary's key
        /// order.
        /// </summary>
        private void InitSortAndFilter()
        {
            int sortDropdownSelection = 0;
            int filterDropdownSelection = 0;
            int classDropdownSelection = 0;

            string storedFilters = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
            if (string.IsNullOrEmpty(storedFilters) == false)
            {
                var filterStrings = storedFilters.Split('|');
                if (filterStrings.Length == 3)
                {
                    if (!filterStrings[0].IsNullOrEmpty())
                    {
                        // IndexOf gives -1 for a stored key that is not among the current keys,
                        // and that value is passed to Setup unchanged.
                        sortDropdownSelection = CollectionConstants.checkListSortComparer.Keys.ToList().IndexOf(filterStrings[0]);
                    }
                    if (!filterStrings[1].IsNullOrEmpty())
                    {
                        filterDropdownSelection = CollectionConstants.checkListFilterPredicate.Keys.ToList().IndexOf(filterStrings[1]);
                    }
                    if (!filterStrings[2].IsNullOrEmpty())
                    {
                        classDropdownSelection = CollectionConstants.checkListClassPredicate.Keys.ToList().IndexOf(filterStrings[2]);
                    }
                }
            }

            // Each dropdown is built from the same Keys enumeration used for the restored index
            // above, so the indexes line up.
            var sortableKeys = new List<string>(CollectionConstants.checkListSortComparer.Keys);
            sortDropDownController.Setup(sortableKeys, SortFilterSelected, OnSortExpand, sortDropdownSelection);
            var filerableKeys = new List<string>(CollectionConstants.checkListFilterPredicate.Keys);
            filterDropDownController.Setup(filerableKeys, SortFilterSelected, OnFilterExpand, filterDropdownSelection);
            var classableKeys = new List<string>(CollectionConstants.checkListClassPredicate.Keys);
            classDropDownController.Setup(classableKeys, SortFilterSelected, OnClassExpand, classDropdownSelection);

        }

        /// <summary>
        /// The list is narrowed by the filter predicate and then by the class predicate, then
        /// sorted, and reversed last if requested. For example, 80 items might pass 30 through the
        /// filter and 10 through the class, and those 10 are sorted.
        /// </summary>
        private void ApplyFiltersAndSort()
        {
            itemDataList = unfilteredItemDataList.FindAll(CollectionConstants.checkListFilterPredicate[filterDropDownController.CurrentSortKey]);
            itemDataList = itemDataList.FindAll(CollectionConstants.checkListClassPredicate[classDropDownController.CurrentSortKey]);
            itemDataList.Sort(CollectionConstants.checkListSortComparer[sortDropDownController.CurrentSortKey]);
            if (sortDropDownController.CurrentReverseSort)
            {
                // Reversing after the ascending sort gives descending order without a second
                // comparer.
                itemDataList.Reverse();
            }

            // Update Sort Keys
            for (var i = 0; i < itemDataList.Count; i++)
            {
                ((CheckListCardItemData)itemDataList[i]).SortKey = DeckConstants.AllowedSortVisuals.Contains(sortDropDownController.CurrentSortKey) ? sortDropDownController.CurrentSortKey : null;
            }
        }

        /// <summary>
        /// The ItemType "CARD" must match a prefab's cellIdentifier, since the cell size is read
        /// from that prefab's RectTransform.
        /// </summary>
        private CheckListCardItemData CreateItemData(ICharacter character, bool locked)
        {
            var itemData = new CheckListCardItemData();
            itemData.ItemType = "CARD";
            itemData.Character = character;
            itemData.locked = locked;
            itemData.size = GetPrefabViewByType(itemData.ItemType).GetComponent<RectTransform>().rect.size;
            // ApplyFiltersAndSort later overwrites this for every item that passes the filters.
            itemData.SortKey = DeckConstants.AllowedSortVisuals.Contains(sortDropDownController.CurrentSortKey) ? sortDropDownController.CurrentSortKey : null;
            return itemData;
        }

        #endregion

        #region UI

        /// <summary>
        /// Re-filters from the unfiltered list, so earlier filters never compound, and then forces
        /// the scroller to redraw.
        /// </summary>
        protected void RefreshList()
        {
            ApplyFiltersAndSort();
            myScroller.ForceRefresh();
        }

        #endregion

        #region EnhancedScroller

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// Returns the prefab-derived size along the scroll axis: height when vertical, width
        /// otherwise.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
                return ((CheckListCardItemData)itemDataList[dataIndex]).size.y;
            else
                return ((CheckListCardItemData)itemDataList[dataIndex]).size.x;
        }

        /// <summary>
        /// The cast assumes the CARD prefab is a CollectionChecklistCardPrefabController. The click
        /// handler is reassigned each time a recycled view is reused.
        /// </summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            CheckListCardItemData data = ((CheckListCardItemData)itemDataList[dataIndex]);
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(data.ItemType));

            
            CollectionChecklistCardPrefabController locationItemView = (CollectionChecklistCardPrefabController)cellView;
            locationItemView.SetData(data);
            locationItemView.onItemClickedEvent = OnItemClicked;
            return cellView;
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Empties only the filtered list; unfilteredItemDataList is kept. The scroller is reloaded
        /// with zero cells and then its recycled cell views are cleared.
        /// </summary>
        public void Clear()
        {
            if (itemDataList == null)
                return;

            itemDataList.Clear();
            myScroller.ReloadData();
            myScroller.ClearRecycled();
        }

        #endregion

        #region Item Snap Selection


        /// <summary>
        /// The popup receives the ids of the currently visible, sorted list plus the clicked
        /// position, so it can page in that order. For visible ids [5, 9, 2], clicking 9 gives
        /// index 1. The tap sound plays on every click the guard accepts.
        /// </summary>
        private void OnItemClicked(CollectionChecklistCardPrefabController item)
        {
            if (proccessingClickedItem == false)
            {
                proccessingClickedItem = true;

                if (item.CardItemData != null)
                {
                    var characterIds = itemDataList.Select(x => { return x.Character.Id; }).ToList();

                    int selectedIndex = characterIds.IndexOf(item.CardItemData.Character.Id);
                    if (selectedIndex >= 0)
                    {
                        // The guard is released by the callback passed as the fifth argument.
                        PopupRequestModel popup = _popupRequestService.GetCardDetailsPopup("CardDetailsPopup", characterIds, selectedIndex, null, () =>
                        {
                            proccessingClickedItem = false;
                        }, null);

                        _popupService.Push(popup, LoadingType.TimeBasedSpinnerOverlay);
                    }
                }
                else
                {
                    proccessingClickedItem = false;
                }

                AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_tap);
            }
        }

        #endregion

        #region Sort and Filters

        /// <summary>
        /// Ignores its arguments and reads all three dropdowns. Only the keys are saved; the
        /// reverse flag is not part of the stored value.
        /// </summary>
        private void SortFilterSelected(string sortKey, bool reverseSort)
        {
            string storedValue = sortDropDownController.CurrentSortKey + "|" + filterDropDownController.CurrentSortKey + "|" + classDropDownController.CurrentSortKey;
            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, storedValue);
            RefreshList();
        }

        /// <summary>
        /// Opening one dropdown collapses the other two, and the filter and class handlers below do
        /// the same.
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

        #endregion

        #region Helpers

        /// <summary>
        /// Searches linearly and returns the first prefab whose cellIdentifier equals type, or null
        /// when none matches.
        /// </summary>
        protected EnhancedScrollerCellView GetPrefabViewByType(string type)
        {
            for (int i = 0; i < prefabs.Count; i++)
            {
                if (prefabs[i].cellIdentifier.Equals(type))
                {
                    return prefabs[i];
                }
            }
            return null;
        }

        #endregion
    }
}
