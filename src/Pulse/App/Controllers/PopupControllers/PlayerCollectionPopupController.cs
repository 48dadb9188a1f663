/*
 * Fills a virtualized scroller with the characters in the request data. Each character becomes a
 * "Card" entry in an unfiltered list, and that list is narrowed by a filter predicate, then by a
 * class predicate, then sorted and optionally reversed. The scroller pulls its counts, sizes and
 * views from the narrowed list. Three dropdown controllers choose the keys, and their choices are
 * saved to local storage for each caller and restored the first time the popup initializes.
 * Changing a dropdown saves its choice and rebuilds the list. Clicking a card passes its character
 * to the caller and may close the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.Presentation.Popups.PlayerCollectionPopup;

namespace BridaFen.Pulse.App.Controllers.PopupControllers
{
    public class PlayerCollectionPopupController : BaseModelPopupController<PlayerCollectionPopupModel,
        PlayerCollectionPopupRequestData>, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// The caller id from the request data is appended to this key, so each caller keeps its
        /// own sort and filter preferences.
        /// </summary>
        private const string LOCAL_FILTER_STORAGE_KEY = "CollectionPopupController";

        [Zenject.Inject]
        private ILocalStorageService _localStorageService;

        [SerializeField] private EnhancedScroller myScroller;
        [SerializeField] private List<EnhancedScrollerCellView> prefabs = new List<EnhancedScrollerCellView>();

        [SerializeField]
        private SortController sortDropDownController;

        [SerializeField]
        private SortController filterDropDownController;

        [SerializeField]
        private SortController classDropDownController;

        // unfiltered data set
        private List<ICharacterProfileComparable> unfilteredItemDataList;
        // filtered, sorted data set
        private List<ICharacterProfileComparable> itemDataList;

        /// <summary>
        /// This blocks clicks while one is being handled. It stays true after a click that closes
        /// the popup, so later clicks before the close finishes are ignored.
        /// </summary>
        private bool proccessingClickedItem;

        /// <summary>
        /// After the first Initialize this is true, so the dropdowns are not set up or restored
        /// again.
        /// </summary>
        private bool initilized;

        public override void Initialize()
        {
            base.Initialize();
            proccessingClickedItem = false;
            CreateContentDataList();
            if (!initilized) InitSortAndFilter();
            ApplyFiltersAndSort();
            initilized = true;

            // The delegate is set last, once itemDataList exists for the scroller to query.
            myScroller.Delegate = this;
        }

        private void CreateContentDataList()
        {
            // The list is rebuilt from the model data on every call, so it always reflects the
            // current characterList.
            unfilteredItemDataList = new List<ICharacterProfileComparable>();

            for (int i = 0; i < _modelData.characterList.Count; i++)
            {
                ICharacterProfileStats character = _modelData.characterList[i];

                CharacterScrollData scrollData = new CharacterScrollData();

                scrollData.ItemType = "Card";
                // Every entry is a "Card", and its size comes from the card prefab's
                // RectTransform. This lookup runs once per character.
                scrollData.Size = GetPrefabViewByType("Card").GetComponent<RectTransform>().rect.size;
                scrollData.Character = character;
                unfilteredItemDataList.Add(scrollData);
            }
        }

        private void InitSortAndFilter()
        {
            // Restore previous sort/filter from local storage
            var currentSortKeyIndex = 0;
            var currentFilterKeyIndex = 0;
            var currentClassKeyIndex = 0;
            // The stored value has the form "sortKey|filterKey|classKey", as written by
            // SortFilterSelected.
            var encodedFilterPrefs = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY+_modelData.caller);
            if (!string.IsNullOrEmpty(encodedFilterPrefs))
            {
                var filterPrefsArray = encodedFilterPrefs.Split('|');
                // Only a value with exactly three parts is used. Anything else leaves all three
                // indexes at 0.
                if (filterPrefsArray.Length == 3)
                {
                    // IndexOf returns -1 when a stored key is not among the current keys, and that
                    // -1 is passed to Setup unchanged.
                    if (!filterPrefsArray[0].IsNullOrEmpty())
                        currentSortKeyIndex = Constants.DeckConstants.deckSortComparer.Keys.ToList().IndexOf(
                            filterPrefsArray[0]);
                    if (!filterPrefsArray[1].IsNullOrEmpty())
                        currentFilterKeyIndex = Constants.DeckConstants.deckFilterPredicate.Keys.ToList()
                            .IndexOf(filterPrefsArray[1]);
                    if (!filterPrefsArray[2].IsNullOrEmpty())
                        currentClassKeyIndex =
                            Constants.DeckConstants.characterClassPredicate.Keys.ToList().IndexOf(filterPrefsArray[2]);
                }
            }

            //Initialize sort and filter controllers
            sortDropDownController.Setup(
                new List<string>(Constants.DeckConstants.deckSortComparer.Keys),
                SortFilterSelected, OnSortExpand, currentSortKeyIndex);

            filterDropDownController.Setup(
                new List<string>(Constants.DeckConstants.deckFilterPredicate.Keys),
                SortFilterSelected, OnFilterExpand, currentFilterKeyIndex);

            classDropDownController.Setup(
                new List<string>(Constants.DeckConstants.characterClassPredicate.Keys),
                SortFilterSelected, OnClassExpand, currentClassKeyIndex);
        }

        private void ApplyFiltersAndSort()
        {
            // Each dictionary is indexed by its dropdown's current key. For example, 10 characters
            // might drop to 6 after the filter predicate and to 4 after the class predicate, and
            // those 4 are then sorted.
            itemDataList = unfilteredItemDataList.FindAll(Constants.DeckConstants.deckFilterPredicate[filterDropDownController.CurrentSortKey]);
            itemDataList =
                itemDataList.FindAll(Constants.DeckConstants.characterClassPredicate[
                    classDropDownController.CurrentSortKey]);
            itemDataList.Sort(Constants.DeckConstants.deckSortComparer[sortDropDownController.CurrentSortKey]);
            // Reversing happens after the sort, so descending order uses the same comparer as
            // ascending.
            if (sortDropDownController.CurrentReverseSort) itemDataList.Reverse();
        }

        /// <summary>
        /// This rebuilds the list from the model, applies the filters and sort, and forces the
        /// scroller to query the new list.
        /// </summary>
        protected void RefreshList()
        {
            CreateContentDataList();
            ApplyFiltersAndSort();
            myScroller.ForceRefresh();
        }

        /// IEnhancedScrollerDelegate interface implementation
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            // The count comes from the filtered list, not the full one.
            return itemDataList.Count;
        }

        /// <summary>
        /// Only the filtered list is emptied. The next RefreshList rebuilds it from the model data.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                itemDataList.Clear();
                myScroller.ReloadData();
            }
        }

        /// <summary>
        /// A vertical scroller uses the stored height, and any other direction uses the width.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                var size = ((CharacterScrollData) itemDataList[dataIndex]).Size;
                return size.y;
            }

            var item = (CharacterScrollData) itemDataList[dataIndex];

            return item.Size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            CharacterScrollData data = (CharacterScrollData) itemDataList[dataIndex];
            // The scroller gives back a recycled view or a new one for the prefab matching the
            // item type.
            EnhancedScrollerCellView cell = scroller.GetCellView(GetPrefabViewByType(data.ItemType));
            CollectionCardController cardCell = (CollectionCardController) cell;
            cardCell.SetData(data);

            // The handler is assigned, not added, so a recycled cell never keeps handlers from
            // earlier rows.
            cardCell.onItemClickedEvent = OnCardSelectedEvent;

            return cell;
        }

        /// <summary>
        /// This returns the first prefab whose cellIdentifier matches, or null if none does.
        /// </summary>
        private EnhancedScrollerCellView GetPrefabViewByType(string type)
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

        /// <summary>
        /// Clicks are ignored while one is already being handled. The flag is cleared only when the
        /// popup stays open.
        /// </summary>
        public void OnCardSelectedEvent(CollectionCardController scrollItem)
        {
            if (!proccessingClickedItem)
            {
                proccessingClickedItem = true;
                var clickedData = scrollItem.CharacterCellData.Character;
                if (_modelData.onCardClick != null)
                {
                    _modelData.onCardClick(clickedData);
                }

                if (_modelData.closeOnCardClick)
                {
                    Close();
                }
                else
                {
                    proccessingClickedItem = false;
                }
            }
        }

        /// <summary>
        /// This saves all three dropdowns' current keys, not just the one that changed. For
        /// example, keys A, B and C are stored as "A|B|C" before the list refreshes.
        /// </summary>
        private void SortFilterSelected(string sortKey, bool reverseSort)
        {
            // Persist sort/filter in local storage
            var currentSort = string.Empty;
            currentSort = sortDropDownController.CurrentSortKey + "|" +
                          filterDropDownController.CurrentSortKey + "|" +
                          classDropDownController.CurrentSortKey;

            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY + _modelData.caller, currentSort);
            RefreshList();
        }

        /// <summary>
        /// Opening one dropdown collapses the other two, so at most one is open at a time; the same
        /// holds for the next two handlers.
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
    }
}
