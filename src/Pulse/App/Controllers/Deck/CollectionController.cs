/*
 * Feeds an EnhancedScroller with cards built from a list of character ids, minus those in the
 * current deck, filtered by two dropdowns and sorted by a third. Initialize builds the unfiltered
 * list, sets up the dropdowns once from saved choices, applies the filters and rebinds the
 * scroller. Afterwards any dropdown change saves the three keys to local storage and refilters
 * through ReloadData. unfilteredItemDataList holds every card and itemDataList holds the filtered,
 * sorted view that the scroller delegate methods index by dataIndex; one prefab is recycled, and a
 * cell is filled from itemDataList when it becomes active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.LocalStorage.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.DeckModule.Services;
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Services;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class CollectionController : MonoBehaviour, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Stored value has the form "sortKey|filterKey|classKey", written by SortFilterSelected
        /// and parsed by InitSortAndFilter.
        /// </summary>
        private const string LOCAL_FILTER_STORAGE_KEY = "CollectionCardFilters";
        
        /// <summary>
        /// Set after the first Initialize, so later calls keep the dropdowns' current selections
        /// instead of reloading saved ones.
        /// </summary>
        private bool initialized;

        [SerializeField]
        private EnhancedScrollerCellView cardPrefab;

        [SerializeField]
        private EnhancedScroller scrollerComponent;

        [SerializeField]
        private SortController sortDropDownController;

        [SerializeField]
        private SortController filterDropDownController;

        [SerializeField]
        private SortController classDropDownController;

        [Inject]
        private IDeckService _deckService;

        [Inject]
        private ICharacterService _characterService;

        [Inject]
        private ILocalStorageService _localStorageService;

        private List<ICharacterProfileComparable> unfilteredItemDataList = new List<ICharacterProfileComparable>();
        private List<ICharacterProfileComparable> itemDataList = new List<ICharacterProfileComparable>();
        private DragGeneralController dragManager;

        private IClassBoost classBoost;
        public List<ICharacterProfileComparable> ItemDataList
        {
            get { return itemDataList; }
        }

        /// <summary>
        /// classBoost is stored before CreateContentDataList because CreateItemData reads it for
        /// each character lookup.
        /// </summary>
        public void Initialize(List<long> characterList, DragGeneralController dragManager, IClassBoost classBoost)
        {
            this.dragManager = dragManager;
            this.classBoost = classBoost;
            CreateContentDataList(characterList);

            // On the first call CreateItemData has already read the sort dropdown before it was
            // set up, but ApplySortsAndFilters rewrites every SortKey next.
            if (!initialized)
            {
                InitSortAndFilter();
            }

            ApplySortsAndFilters();


            // Removed again in OnDisable.
            scrollerComponent.cellViewVisibilityChanged += CellViewVisibilityChanged;
            scrollerComponent.Delegate = this;
            scrollerComponent.ReloadData();
            // Starts the freshly filtered list at its first item.
            scrollerComponent.JumpToDataIndex(0);

            initialized = true;
        }

        private void OnDisable()
        {
            scrollerComponent.cellViewVisibilityChanged -= CellViewVisibilityChanged;
        }

        public void CreateContentDataList(List<long> characterList)
        {
            unfilteredItemDataList = new List<ICharacterProfileComparable>();
            for (int i = 0; i < characterList.Count; i++)
            {
                unfilteredItemDataList.Add(CreateItemData(characterList[i]));
            }
        }

        private CharacterScrollData CreateItemData(long characterId = 0)
        {
            CharacterScrollData item = new CharacterScrollData();
            item.ItemType = "Card";
            // An id of zero or below gives an item with a null Character.
            item.Character = characterId > 0 ? _characterService.GetCharacterProfileStatsById(characterId, classBoost: this.classBoost) : null;
            item.Size = cardPrefab.GetComponent<RectTransform>().rect.size;
            item.ClassBoost = classBoost;
            // SortKey is set only for sort keys listed in AllowedSortVisuals, otherwise null.
            item.SortKey = DeckConstants.AllowedSortVisuals.Contains(sortDropDownController.CurrentSortKey)
                ? sortDropDownController.CurrentSortKey
                : null;
            return item;
        }

        public void StopScroll()
        {
            scrollerComponent.ScrollRect.StopMovement();
        }

        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// ReloadData runs on the emptied list before ClearRecycled drops the pooled cell views.
        /// </summary>
        public void Clear()
        {
            if (itemDataList != null)
            {
                unfilteredItemDataList.Clear();
                itemDataList.Clear();
                scrollerComponent.ReloadData();
                scrollerComponent.ClearRecycled();
            }
        }

        /// <summary>
        /// The size along the scroll axis comes from the item's stored Size, which CreateItemData
        /// takes from the prefab rect.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                Vector2 size = ((CharacterScrollData)itemDataList[dataIndex]).Size;
                return size.y;
            }
            return ((CharacterScrollData)itemDataList[dataIndex]).Size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            // Every cell uses the same prefab; data is bound later in CellViewVisibilityChanged,
            // not here.
            EnhancedScrollerCellView cellView = scroller.GetCellView(cardPrefab);
            return cellView;
        }

        void CellViewVisibilityChanged(EnhancedScrollerCellView cellView)
        {
            // Binds data only when a view becomes active; the prefab's view must be a
            // DeckListCardController or the cast throws.
            if (cellView.active)
            {
                DeckListCardController item = (DeckListCardController)cellView;
                item.SetData((CharacterScrollData)itemDataList[cellView.dataIndex]);
                item.DragActor.Initialize(dragManager, scrollerComponent.ScrollRect);
            }
        }

        /// <summary>
        /// Order matters: filter, class filter, deck removal, sort, then reverse. E.g. 40 cards, 25
        /// pass the filter, 10 pass the class, 3 of those are in the deck, leaving 7 to sort.
        /// </summary>
        private void ApplySortsAndFilters()
        {
            
            // The current keys index the same DeckConstants dictionaries whose key lists filled
            // the dropdowns in InitSortAndFilter.
            itemDataList = unfilteredItemDataList.FindAll(DeckConstants.deckFilterPredicate[filterDropDownController.CurrentSortKey]);
            itemDataList = itemDataList.FindAll(DeckConstants.characterClassPredicate[classDropDownController.CurrentSortKey]);
            itemDataList = RemoveCardsFromCurrentDeck();
            itemDataList.Sort(DeckConstants.deckSortComparer[sortDropDownController.CurrentSortKey]);

            // Reversing after the sort flips the comparer's order, e.g. ascending becomes
            // descending.
            if (sortDropDownController.CurrentReverseSort)
            {
                itemDataList.Reverse();
            }

            if (itemDataList != null)
            {
                for (int i = 0; i < itemDataList.Count; i++)
                {
                    ((CharacterScrollData) itemDataList[i]).SortKey =
                        DeckConstants.AllowedSortVisuals.Contains(sortDropDownController.CurrentSortKey)
                            ? sortDropDownController.CurrentSortKey
                            : null;
                }
            }
        }

        /// <summary>
        /// Scans itemDataList as already filtered, so it must run after both FindAll calls; it
        /// keeps each item whose Character.Id matches no id in the current deck and reads the deck
        /// anew on each call.
        /// </summary>
        private List<ICharacterProfileComparable> RemoveCardsFromCurrentDeck()
        {
            List<long> currentDeckIds = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].Characters;
            var tempList = new List<ICharacterProfileComparable>();
            for (int i = 0; i < itemDataList.Count; i++)
            {
                bool found = false;
                for (int j = 0; j < currentDeckIds.Count; j++)
                {
                    long currentId = currentDeckIds[j]; 
                    if (itemDataList[i].Character.Id == currentId)
                    {
                        found = true;
                    }
                }

                if (!found)
                {
                    tempList.Add(itemDataList[i]);
                }
            }
            return tempList;
        }

        /// <summary>
        /// Indices default to 0; a saved string is used only when it splits into exactly three
        /// parts, an empty part keeps index 0, and IndexOf gives -1 for a saved key that is no
        /// longer in its dictionary.
        /// </summary>
        private void InitSortAndFilter()
        {
            int sortKeyIndex = 0;
            int classKeyIndex = 0;
            int filterKeyIndex = 0;
            var str = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
            if (!string.IsNullOrEmpty(str))
            {
                var parts = str.Split(new char[] { '|' });
                if (parts.Length == 3)
                {
                    if (!string.IsNullOrEmpty(parts[0]))
                    {
                        sortKeyIndex = DeckConstants.deckSortComparer.Keys.ToList().IndexOf(parts[0]);
                    }
                    if (!string.IsNullOrEmpty(parts[1]))
                    {
                        filterKeyIndex = DeckConstants.deckFilterPredicate.Keys.ToList().IndexOf(parts[1]);
                    }
                    if (!string.IsNullOrEmpty(parts[2]))
                    {
                        classKeyIndex = DeckConstants.characterClassPredicate.Keys.ToList().IndexOf(parts[2]);
                    }
                }
            }

            // All three dropdowns report through SortFilterSelected; each expand callback
            // collapses the other two.
            sortDropDownController.Setup(DeckConstants.deckSortComparer.Keys.ToList(), SortFilterSelected, OnSortExpand, sortKeyIndex);
            filterDropDownController.Setup(DeckConstants.deckFilterPredicate.Keys.ToList(), SortFilterSelected, OnFilterExpand, filterKeyIndex);
            classDropDownController.Setup(DeckConstants.characterClassPredicate.Keys.ToList(), SortFilterSelected, OnClassExpand, classKeyIndex);
        }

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
        /// The saved string is built from all three controllers' current keys, so a change in any
        /// one dropdown stores the full set.
        /// </summary>
        private void SortFilterSelected(string sortKey, bool reverseSort)
        {
            string str = sortDropDownController.CurrentSortKey + "|" +
                         filterDropDownController.CurrentSortKey + "|" +
                         classDropDownController.CurrentSortKey;
            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, str);
            ReloadData();
        }

        /// <summary>
        /// The deck removal step reads the current deck each time, so calling this after the deck
        /// changes updates which cards are listed.
        /// </summary>
        public void ReloadData()
        {
            ApplySortsAndFilters();
            scrollerComponent.ForceRefresh();
        }
    }
}
