/*
 * Builds and shows the player's character inventory as a recycled scrolling list of cards, empty
 * slots and an optional add-slot button. CreateContentDataList makes one card per owned character,
 * records which decks hold it and queues one asset bundle per card, then prepares empty slots and
 * the add button separately. ApplyFiltersAndSort narrows and orders only the cards using the three
 * dropdowns' current keys, and the slot and add entries are then appended after them. Each
 * dropdown change saves all three keys to local storage and calls RefreshList, which rebuilds the
 * whole list. Card taps open a summary scene or toggle sale selection, depending on the inventory
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.ResearchModule.Services;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using BridaFen.MVP.Scenes.Messages;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using Zenject;
using BridaFen.Pulse.App.UI;

namespace BridaFen.Pulse.App.Controllers.Collection
{
    public class InventoryCardListController : InventoryTabController, IEnhancedScrollerDelegate
    {
        /// <summary>
        /// Local storage key for the "sort|filter|class" string that SortFilterSelected writes and
        /// InitSortAndFilter parses.
        /// </summary>
        private const string LOCAL_FILTER_STORAGE_KEY = "InventoryCardFilters";

        /// <summary>
        /// The switch in CellViewVisibilityChanged compares each view's cellIdentifier with these
        /// strings, so a prefab's identifier must equal one of them to get set up; SLOT has no case
        /// there, so slot views receive no data.
        /// </summary>
        public class CellType
        {
            public const string CARD = "Card";
            public const string SLOT = "Slot";
            public const string ADD  = "Add";
        }

        [Inject]
        private IGamerService _gamerService;

        [Inject]
        private ICharacterService _characterService;
        
        [Inject]
        private IResearchService _researchService;

        [SerializeField] 
        private SortController sortDropDownController;
        
        [SerializeField] 
        private SortController filterDropDownController;
        
        [SerializeField] 
        private SortController classDropDownController;

        /// <summary>
        /// Empty-slot and add-button entries are kept apart so the filter predicates and sort
        /// comparers never see them.
        /// </summary>
        private List<ICharacterProfileComparable> slotsAndPlusButtonDataList;
        /// <summary>
        /// Every card cell built by CreateContentDataList, before any filter is applied.
        /// </summary>
        private List<ICharacterProfileComparable> unfilteredItemDataList;
        /// <summary>
        /// The list the scroller shows: filtered, sorted cards followed by the slot and add
        /// entries. Its positions are the scroller's dataIndex values and the entries stored in
        /// itemsToSellDataIndexList.
        /// </summary>
        private List<ICharacterProfileComparable> itemDataList;

        /// <summary>
        /// Character ids of the shown cards in display order, handed to the card summary scene.
        /// ApplyFiltersAndSort rebuilds it on every call.
        /// </summary>
        private List<long> currentSortedCharacters = new List<long>();

        public override void Initialize()
        {
            // Nothing can be built before injection, because the services above are still unset.
            if(!injected) return;

            // After the first complete build, a repeat call only rebinds the visible cells and
            // leaves the data untouched.
            if (initialized)
            {
                myScroller.RefreshActiveCellViews();
                return;
            }

            StartLoading();

            CreateContentDataList();

            if (!initialized)
            {
                // Sets up the dropdowns, which must happen before ApplyFiltersAndSort because that
                // method reads each dropdown's CurrentSortKey.
                InitSortAndFilter();
            }

            ApplyFiltersAndSort();

            // Appended after sorting so the slots and the add button always trail the cards.
            itemDataList.AddRange(slotsAndPlusButtonDataList);

            myScroller.cellViewVisibilityChanged = CellViewVisibilityChanged;
            // The scroller delegate is assigned, and initialized set, only once the card assets
            // have loaded, so the scroller asks for no cells before then.
            PreloadAssets(assetsToPreload, () =>
            {
                myScroller.Delegate = this;
                UpdateUI();
                StopLoading();
                initialized = true;
            });
        }

        public override void OnDisable()
        {
            base.OnDisable();
        }

        /// <summary>
        /// Restores the saved dropdown choices. For example, a stored "A|B|C" splits into three
        /// parts, and each part becomes its position in the matching dictionary's key list. A
        /// string without exactly three parts leaves every index at 0, and a key that is no longer
        /// in a dictionary gives IndexOf -1, which is passed to Setup unchanged.
        /// </summary>
        private void InitSortAndFilter()
        {
            int sortIndex = 0;
            int classIndex = 0;
            int filterIndex = 0;

            string lastSortFiltersType = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);

            if (!string.IsNullOrEmpty(lastSortFiltersType))
            {
                string[] splits = lastSortFiltersType.Split(new[] { '|' });
                if (splits.Length == 3)
                {
                    if (!splits[0].IsNullOrEmpty())
                    {
                        sortIndex = DeckConstants.deckSortComparer.Keys.ToList().IndexOf(splits[0]);
                    }
                    if (!splits[1].IsNullOrEmpty())
                    {
                        filterIndex = DeckConstants.deckFilterPredicate.Keys.ToList().IndexOf(splits[1]);
                    }
                    if (!splits[2].IsNullOrEmpty())
                    {
                        classIndex = DeckConstants.characterClassPredicate.Keys.ToList().IndexOf(splits[2]);
                    }
                }
            }

            //setup sort dropdown
            sortDropDownController.Setup(new List<string>(DeckConstants.deckSortComparer.Keys), SortFilterSelected, OnSortExpand, sortIndex);
            filterDropDownController.Setup(new List<string>(DeckConstants.deckFilterPredicate.Keys), SortFilterSelected, OnFilterExpand, filterIndex);
            classDropDownController.Setup(new List<string>(DeckConstants.characterClassPredicate.Keys), SortFilterSelected, OnClassExpand, classIndex);
        }

        /// <summary>
        /// Both filters must pass, then the comparer orders the survivors and Reverse turns that
        /// order around when reverse sort is on. TotalItemCount counts only cards, because slot and
        /// add entries are appended later.
        /// </summary>
        private void ApplyFiltersAndSort()
        {
            //apply filters
            itemDataList = unfilteredItemDataList.FindAll(DeckConstants.deckFilterPredicate[filterDropDownController.CurrentSortKey]);
            itemDataList = itemDataList.FindAll(DeckConstants.characterClassPredicate[classDropDownController.CurrentSortKey]);

            //apply sort
            itemDataList.Sort(DeckConstants.deckSortComparer[sortDropDownController.CurrentSortKey]);
            if (sortDropDownController.CurrentReverseSort)
            {
                itemDataList.Reverse();
            }

            currentSortedCharacters.Clear();
            currentSortedCharacters = itemDataList.Select(x => x.Character.Id).ToList();

            TotalItemCount = itemDataList.Count;
        }

        /// <summary>
        /// Includes the trailing slot and add entries, not only the cards.
        /// </summary>
        public int GetNumberOfCells(EnhancedScroller scroller)
        {
            return itemDataList.Count;
        }

        /// <summary>
        /// Runs only once a list exists. It drops the data and the sale selection, empties the
        /// scroller's recycled views and clears initialized, so the next Initialize rebuilds from
        /// scratch.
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
        /// The size was copied from the prefab's RectTransform when CreateItemData built the entry.
        /// Every entry comes from CreateItemData, so the cast to CardCellData holds.
        /// </summary>
        public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
        {
            if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
            {
                return ((CardCellData) (object) itemDataList[dataIndex]).size.y;
            }
            return ((CardCellData) (object) itemDataList[dataIndex]).size.x;
        }

        public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
        {
            CardCellData data = (CardCellData) (object) itemDataList[dataIndex];
         
            // Only picks the prefab that matches the entry type; the data is bound later in
            // CellViewVisibilityChanged.
            EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(data.ItemType));

            return cellView;
        }

        private void CellViewVisibilityChanged(EnhancedScrollerCellView cellView)
        {
            //if its the cell view is visible the set the itm up 
            if (cellView.active)
            {
                switch (cellView.cellIdentifier)
                {
                    case CellType.CARD:
                        InventoryCardItemView cardView = ((InventoryCardItemView) cellView);
                        cardView.ConfigureAsset(inventoryController.AssetsConfiguration.InventoryCardAssetsConfiguration.AssetResolution,
                                                inventoryController.AssetsConfiguration.InventoryCardAssetsConfiguration.AssetType);
                                
                        // A recycled view can show a different entry each time, so the sale mark
                        // is worked out again from the stored display indexes whenever the view
                        // becomes visible.
                        CardCellData data = ((CardCellData) (object) itemDataList[cellView.dataIndex]);
                        data.SelectedForSale = itemsToSellDataIndexList.Contains(cellView.dataIndex);
                        cardView.SetData(data);
                                
                        cardView.onItemClickedEvent = HandleClickOnCard;
                        break;
                                
                    case CellType.ADD:
                        ((InventoryCardItemAddView)cellView).onItemClickedEvent = HandleClickOnAddSlot;
                        break;
                }
            }
        }

        protected override void CreateContentDataList()
        {
            assetsToPreload = new List<AssetDescriptor>();
            // Keyed by character id, so each character gets exactly one card and the deck loop
            // below can find it.
            Dictionary<long, CardCellData> unfilteredCards = new Dictionary<long, CardCellData>();

            //setup characters to data
            //this way we can figure out if a character is present in one or both rings
            foreach (var charData in inventoryController.Gamer.Characters)
            {
                if (!unfilteredCards.ContainsKey(charData.Key))
                {
                    CardCellData cellData = CreateItemData(CellType.CARD, charData.Key);
                    unfilteredCards.Add(charData.Key, cellData);
                }
            }

            //iterate through decks...
            IGamerDeck[] decks = inventoryController.Gamer.Decks;
            for (int i = 0; i < decks.Length; i++)
            {
                var deck = decks[i];
                Dictionary<int, IGamerDeckSlot> slots = deck.Slots;
                
                //iterate through slots...
                foreach (var slot in slots)
                {
                    //... if the character is not in decality then add it
                    if (!unfilteredCards[slot.Value.CharId].deckIndexes.Contains(i))
                    {
                        unfilteredCards[slot.Value.CharId].deckIndexes.Add(i);
                    }
                }
            }

            unfilteredItemDataList = new List<ICharacterProfileComparable>();

            foreach (var cellData in unfilteredCards)
            {
                // Only the bundle name depends on the character id; the path and asset name depend
                // only on the configured resolution and asset type.
                AssetDescriptor assetDescriptor = new AssetDescriptor(AssetPath.GetCharacterAssetBundleName(cellData.Key, inventoryController.AssetsConfiguration.InventoryCardAssetsConfiguration.AssetResolution),
                                                                      AssetPath.GetCharacterAssetPathByResolution(inventoryController.AssetsConfiguration.InventoryCardAssetsConfiguration.AssetResolution),
                                                                      AssetPath.GetCharacterAssetName(inventoryController.AssetsConfiguration.InventoryCardAssetsConfiguration.AssetType));
                assetsToPreload.Add(assetDescriptor);
                unfilteredItemDataList.Add(cellData.Value);
            }

            //add slots
            slotsAndPlusButtonDataList = new List<ICharacterProfileComparable>();
            // For example, a capacity of 30 with 25 characters gives 5 empty slots. When the
            // characters outnumber the capacity the result is negative and the loop adds none.
            int maxSlotsCount = (inventoryController.Gamer.MaxCharsCapacity - unfilteredItemDataList.Count);
            for (int i = 0; i < maxSlotsCount; i++)
            {
                slotsAndPlusButtonDataList.Add(CreateItemData(CellType.SLOT));
            }

            //add plus button
            if (unfilteredItemDataList.Count + slotsAndPlusButtonDataList.Count < inventoryController.Gamer.FinalMaxCharsCapacity)
            {
                slotsAndPlusButtonDataList.Add(CreateItemData(CellType.ADD));
            }
        }

        /// <summary>
        /// Rebuilds the data and the filters with the current dropdown keys, refreshes the scroller
        /// at once, and, once the assets have loaded, cancels selling mode, because the stored sale
        /// indexes no longer point at the same cards.
        /// </summary>
        protected override void RefreshList(bool jumpTozero = false)
        {
            StartLoading();

            CreateContentDataList();
            ApplyFiltersAndSort();

            itemDataList.AddRange(slotsAndPlusButtonDataList);

            myScroller.ForceRefresh(jumpTozero);

            PreloadAssets(assetsToPreload, () =>
            {
                UpdateUI();
                inventoryController.CancelSellingMode();
                StopLoading();
            });
        }

        /// <summary>
        /// A characterId of 0 marks a slot or add entry: it gets no character profile and is never
        /// counted as in research. SortKey is passed on only for sort keys listed in
        /// AllowedSortVisuals, and is null otherwise.
        /// </summary>
        private CardCellData CreateItemData(string type, long characterId = 0)
        {
            CardCellData itemData = new CardCellData
            {
                ItemType = type,
                Character = (characterId > 0)
                    ? _characterService.GetCharacterProfileStatsById(characterId)
                    : null,
                deckIndexes = new List<int>(),
                InventoryState = inventoryController.CurrentInventoryState,
                IsInResearch = characterId > 0 && _researchService.GetAssignedResearch(characterId) !=  Const.NO_RESEARCH_IN_PROGRESS,
                size = GetPrefabViewByType(type).GetComponent<RectTransform>().rect.size,
                SortKey = (!DeckConstants.AllowedSortVisuals.Contains(sortDropDownController.CurrentSortKey))? null: sortDropDownController.CurrentSortKey
            };

            return itemData;
        }

        /// <summary>
        /// Resets the state and clears the sale mark on card entries only; slot and add entries
        /// fail the type check.
        /// </summary>
        protected override void UpdateItemDataState()
        {
            for (int i = 0; i < itemDataList.Count; i ++)
            {
                var item = (CardCellData)(object)itemDataList[i];

                if (item.ItemType.Equals(CellType.CARD) && itemDataList[i].Character != null)
                {
                    item.InventoryState = inventoryController.CurrentInventoryState;
                    item.SelectedForSale = false;
                }
            }
        }

        protected override int InventoryCapacity
        {
            get { return inventoryController.Gamer.MaxCharsCapacity;}
        }

        /// <summary>
        /// Turns the selected display indexes into character ids, so it depends on itemDataList
        /// keeping the same order it had when the items were selected.
        /// </summary>
        public override long[] GetItemIdsToSell()
        {
            long[] ids = new long[itemsToSellDataIndexList.Count];

            for (int i = 0; i < itemsToSellDataIndexList.Count; i++)
            {
                ids[i] = itemDataList[itemsToSellDataIndexList[i]].Character.Id;
            }

            return ids;
        }

        public override void CleanData()
        {
            Clear();
        }

        private void HandleClickOnAddSlot(InventoryCardItemAddView addCardView)
        {
            // After a successful purchase, RefreshList rebuilds the list so the new capacity adds
            // an extra slot.
            inventoryController.PurchaseCharacterSlot(() => { RefreshList();});
        }

        private void HandleClickOnCard(InventoryCardItemView cardView)
        {
            // The flag blocks further taps until the popup, scene or sale callback clears it.
            if (proccessingClickedItem == false)
            {
                proccessingClickedItem = true;

                if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.LISTING)
                {
                    OpenItemPopup(cardView.cardCellData.Character.Id, () =>
                    {
                        proccessingClickedItem = false;
                    });

                    AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_tap);
                }
                else if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.SELLING)
                {
                    HandleClickOnItemToSell(cardView, cardView.cardCellData.Character.DismissGold, listWasModified =>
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

        private void SortFilterSelected(string sortKey, bool reverseSort)
        {
            // Saves all three current keys, not just the one that changed, in the order
            // InitSortAndFilter expects.
            string prefsString = sortDropDownController.CurrentSortKey + "|" +
                                 filterDropDownController.CurrentSortKey + "|" +
                                 classDropDownController.CurrentSortKey;

            _localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, prefsString);
            RefreshList();
        }

        /// <summary>
        /// Each expand handler closes the other two dropdowns, so only one list is open at a time.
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

        private void OpenItemPopup(long characterId, System.Action onDone)
        {
            IGamerCurrentStage gamerCurrentStage = _gamerService.GetCurrentStage();

            // While a stage is active, a popup offers ContinueBattle instead of the summary, and
            // its onDone callback releases the click flag.
            if (gamerCurrentStage.IsActive)
            {
                PopupRequestModel popupRequestModel = _popupRequestService.GetBattleInProgressErrorPopup(ContinueBattle, onDone);
                _popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay, false);
            }
            else
            {
                // The subscription is made before the push so the RequestFinished event cannot be
                // missed. The summary scene gets the tapped id and the current display order.
                _screenNavigationService.SubscribeOnSceneEvent(SceneOperation.RequestFinished, OnCardSummarySceneLoaded);
                object[] paramList = {characterId, currentSortedCharacters};
                SceneRequestModel cardSummaryModel = _sceneRequestService.BuildSceneRequestModel<SceneRequestModel>("CardSummaryScene", SceneRequestType.Push, paramList);
                _screenNavigationService.Push(cardSummaryModel, LoadingType.BlackScreen);
            }
        }

        public void ContinueBattle()
        {
            BattleSceneRequestModel battleSceneModel =
                _sceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", new object[] { BattleConstants.BattleType.PVE });
            _screenNavigationService.Push(battleSceneModel, LoadingType.FullScreen, cleanResources:true);
        }

        /// <summary>
        /// Releases the click flag and removes itself, so it runs once for each summary scene
        /// opened.
        /// </summary>
        private void OnCardSummarySceneLoaded(BridaFen.MVP.Scenes.Base.ISceneController controller)
        {
            proccessingClickedItem = false;

            _screenNavigationService.UnsubscribeOnSceneEvent(SceneOperation.RequestFinished, OnCardSummarySceneLoaded);
        }

    }
}
