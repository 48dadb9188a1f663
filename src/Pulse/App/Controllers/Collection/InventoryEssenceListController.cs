/*
 * Shows the gamer's essences in a scrolling grid that can be sorted and filtered, followed by
 * empty-slot cells and possibly one cell for buying more slots. The full list is built from the
 * gamer's souls, reduced by the filter and class predicates and sorted, and then the slot and add
 * cells are appended after the items. The scroller reads cell count, size and view from
 * itemDataList through the delegate methods. The three dropdown choices are saved in local storage
 * as one pipe-separated string and restored the first time the tab is initialized. In selling
 * mode, clicks mark cells by index in itemDataList, and GetItemIdsToSell maps those indices to
 * soul ids.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.EssenceModule.Constants;
using BridaFen.Pulse.Domain.EssenceModule.Interfaces;
using BridaFen.Pulse.Domain.EssenceModule.Service;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class InventoryEssenceListController : InventoryTabController, IEnhancedScrollerDelegate
	{



		#region Service

		[Inject] IEssenceService _essenceService;

		#endregion

		#region Cell Types

		/// <summary>
		/// These values are matched against each cell view's cellIdentifier to pick the setup done
		/// in GetCellView; SLOT cells get no extra setup.
		/// </summary>
		public class CellType
		{
			public const string ESSENCE = "Essence";
			public const string SLOT = "Slot";
			public const string ADD = "Add";
		}

		#endregion

		[SerializeField] SortController sortDropDownController;
		[SerializeField] SortController filterDropDownController;
		[SerializeField] SortController classDropDownController;


		/// <summary>
		/// Empty-slot cells and the optional add cell; they are kept apart so filters and sorting
		/// never move them away from the end of the list.
		/// </summary>
		List<IEssenceComparable> slotsAndPlusButtonDataList;
		/// <summary>
		/// One cell per owned unit of each soul, before filtering.
		/// </summary>
		List<IEssenceComparable> unfilteredItemDataList;
		/// <summary>
		/// The filtered, sorted list with the slot cells appended; the scroller and the sale
		/// indices both refer to positions in this list.
		/// </summary>
		List<IEssenceComparable> itemDataList;

		const string LOCAL_FILTER_STORAGE_KEY = "EssenceListFilters";

		public override void Initialize()
		{
			if (!injected)
			{
				return;
			}

			StartLoading();

			CreateContentDataList();

			// Saved dropdown choices are restored only on the first pass, or after Clear, so later
			// refreshes keep what the user picked.
			if (!initialized)
			{
				InitSortAndFilter();
			}

			ApplyFiltersAndSort();
			// Slot cells are appended after sorting, so they always come after every essence.
			itemDataList.AddRange(slotsAndPlusButtonDataList);

			myScroller.Delegate = this;

			UpdateUI();

			StopLoading();

			initialized = true;
		}

		private void InitSortAndFilter()
		{
			int sortKeyIndex = 0,
				sortClassKeyIndex = 0,
				sortFilterKeyIndex = 0;

			string storageValue = _localStorageService.GetString(LOCAL_FILTER_STORAGE_KEY);
			if (!string.IsNullOrEmpty(storageValue))
			{

				// The saved value must split into exactly three parts, sort|filter|class, matching
				// what SortFilterSelected writes; otherwise all three indices stay 0. IndexOf
				// gives -1 for a saved key that is no longer in the dictionary, and that value is
				// passed on to Setup.
				string[] keys = storageValue.Split('|');
				if (keys.Length == 3)
				{
					if (!keys[0].IsNullOrEmpty())
					{
						sortKeyIndex = EssenceConstants.sortComparer.Keys.ToList().IndexOf(keys[0]);
					}
					if (!keys[1].IsNullOrEmpty())
					{
						sortFilterKeyIndex = EssenceConstants.filterPredicate.Keys.ToList().IndexOf(keys[1]);
					}
					if (!keys[2].IsNullOrEmpty())
					{
						sortClassKeyIndex = EssenceConstants.classFilterPredicate.Keys.ToList().IndexOf(keys[2]);
					}
				}
			}

			sortDropDownController.Setup(new List<string>(EssenceConstants.sortComparer.Keys), SortFilterSelected, OnSortExpand, sortKeyIndex);
			filterDropDownController.Setup(new List<string>(EssenceConstants.filterPredicate.Keys), SortFilterSelected, OnFilterExpand, sortFilterKeyIndex);
			classDropDownController.Setup(new List<string>(EssenceConstants.classFilterPredicate.Keys), SortFilterSelected, OnClassExpand, sortClassKeyIndex);
		}

		void ApplyFiltersAndSort()
		{
			// The filter and class predicates are applied in turn, so a cell must pass both; for
			// example, 10 essences of which 6 pass the filter and 2 of those match the class leave
			// 2 cells.
			itemDataList = unfilteredItemDataList.FindAll(EssenceConstants.filterPredicate[filterDropDownController.CurrentSortKey]);
			itemDataList = itemDataList.FindAll(EssenceConstants.classFilterPredicate[classDropDownController.CurrentSortKey]);

			itemDataList.Sort(EssenceConstants.sortComparer[sortDropDownController.CurrentSortKey]);

			if (sortDropDownController.CurrentReverseSort)
			{
				itemDataList.Reverse();
			}

			// Counted before the slot cells are appended, so only essences are counted.
			TotalItemCount = itemDataList.Count;
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return itemDataList.Count;
		}

		public void Clear()
		{
			if (itemDataList != null)
			{
				StopLoading();
				itemDataList.Clear();
				itemsToSellDataIndexList.Clear();
				myScroller.ReloadData();
				myScroller.ClearRecycled();
				// Resetting initialized makes the next Initialize reload the saved dropdown state
				// and call Setup on the dropdowns again.
				initialized = false;
			}
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			// The size was copied from the prefab's RectTransform in CreateItemData, and only the
			// axis the scroller moves along is used.
			if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
			{
				return ((EssenceCellData)itemDataList[dataIndex]).size.y;
			}
			else
			{
				return ((EssenceCellData)itemDataList[dataIndex]).size.x;
			}
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			EssenceCellData cellData = (EssenceCellData)itemDataList[dataIndex];
			EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(cellData.ItemType));

			switch (cellView.cellIdentifier)
			{
				case CellType.ESSENCE:
					InventoryEssenceItemView inventoryEssenceItemView = cellView as InventoryEssenceItemView;
					inventoryEssenceItemView.ConfigureAsset(
						inventoryController.AssetsConfiguration.InventoryEssenceAssetsConfiguration.AssetResolution,
						inventoryController.AssetsConfiguration.InventoryEssenceAssetsConfiguration.AssetType);
					inventoryEssenceItemView.SetData(cellData);
					inventoryEssenceItemView.onItemClickedEvent = HandleClickOnEssence;
					break;
				case CellType.ADD:
					InventoryEssenceItemAddView inventoryEssenceItemAddView = cellView as InventoryEssenceItemAddView;
					inventoryEssenceItemAddView.onItemClickedEvent = HandleClickOnAddSlot;
					break;
			}

			return cellView;
		}

		protected override void CreateContentDataList()
		{
			unfilteredItemDataList = new List<IEssenceComparable>();

			Dictionary<long, IGamerSoul> inventory = inventoryController.Gamer.Souls;
			foreach (KeyValuePair<long, IGamerSoul> essence in inventory)
			{
				EssenceCellData itemData = null;
				// A soul with Num 3 adds three separate cells that share the same IGamerSoul, so
				// each copy can be picked for sale on its own.
				for (int i = 0; i < essence.Value.Num; i++)
				{
					itemData = CreateItemData(CellType.ESSENCE, essence.Value);
					unfilteredItemDataList.Add(itemData);
				}
			}
			slotsAndPlusButtonDataList = new List<IEssenceComparable>();

			// For example, 5 essence cells with MaxSoulCapacity 8 give 3 empty slots; if the count
			// already exceeds capacity, the result is negative and the loop adds none.
			int totalSlotsToShow = inventoryController.Gamer.MaxSoulCapacity - unfilteredItemDataList.Count;
			for (int i = 0; i < totalSlotsToShow; i++)
			{
				slotsAndPlusButtonDataList.Add(CreateItemData(CellType.SLOT));
			}

			// The unfiltered essence count is used here, so active filters do not affect the
			// add cell.
			if (unfilteredItemDataList.Count + slotsAndPlusButtonDataList.Count < inventoryController.Gamer.FinalMaxSoulCapacity)
			{
				slotsAndPlusButtonDataList.Add(CreateItemData(CellType.ADD));
			}
		}

		protected override void RefreshList(bool jumpTozero = false)
		{
			CreateContentDataList();
			ApplyFiltersAndSort();
			// Selling is cancelled after the rebuild, because the stored sale indices point into
			// the previous itemDataList.
			itemDataList.AddRange(slotsAndPlusButtonDataList);
			myScroller.ForceRefresh(jumpTozero);
			UpdateUI();
			inventoryController.CancelSellingMode();
		}

		EssenceCellData CreateItemData(string type, IGamerSoul gamerSoul = null)
		{
			EssenceCellData itemData = new EssenceCellData();
			itemData.ItemType = type;
			itemData.GamerSoul = gamerSoul;
			itemData.InventoryState = inventoryController.CurrentInventoryState;
			itemData.size = GetPrefabViewByType(itemData.ItemType).GetComponent<RectTransform>().rect.size;

			return itemData;
		}

		/// <summary>
		/// Every cell, slots included, takes the controller's current state and loses its sale
		/// selection.
		/// </summary>
		protected override void UpdateItemDataState()
		{
			for (int i = 0; i < itemDataList.Count; i++)
			{
				EssenceCellData itemData = (EssenceCellData)itemDataList[i];
				itemData.InventoryState = inventoryController.CurrentInventoryState;
				itemData.SelectedForSale = false;
			}
		}

		protected override int InventoryCapacity
		{
			get
			{
				return inventoryController.Gamer.MaxSoulCapacity;
			}
		}

		public override long[] GetItemIdsToSell()
		{
			long[] souldIds = new long[itemsToSellDataIndexList.Count];
			for (int i = 0; i < itemsToSellDataIndexList.Count; i++)
			{
				// Copies of one soul share its Id, so picking two copies of soul 42 gives [42,
				// 42].
				souldIds[i] = ((EssenceCellData)itemDataList[itemsToSellDataIndexList[i]]).GamerSoul.Id;
			}

			return souldIds;
		}

		public override void CleanData()
		{
			Clear();
		}

		void HandleClickOnAddSlot(InventoryEssenceItemAddView addRuneView)
		{
			inventoryController.PurchaseSoulSlot(() =>
			{
				RefreshList();
			});
		}

		void HandleClickOnEssence(InventoryEssenceItemView essenceView)
		{
			// The flag blocks further clicks until the popup or the sell toggle calls back and
			// clears it.
			if (!proccessingClickedItem)
			{
				proccessingClickedItem = true;

				if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.LISTING)
				{
					OpenItemPopup(essenceView.essenceCellData.GamerSoul.SoulsModel,
					() =>
					{
						proccessingClickedItem = false;
					});
				}
				else if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.SELLING)
				{
					HandleClickOnItemToSell(essenceView, essenceView.essenceCellData.GamerSoul.SoulsModel.SellValue,
					(bool listWasModified) =>
					{
						// The sell panel is redrawn only when the toggle actually changed the
						// selection.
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
			// All three current keys are saved, not only the one that changed, in the same order
			// InitSortAndFilter reads them.
			string keysToSave = sortDropDownController.CurrentSortKey + "|" + filterDropDownController.CurrentSortKey + "|" + classDropDownController.CurrentSortKey;
			_localStorageService.Save(LOCAL_FILTER_STORAGE_KEY, keysToSave);

			RefreshList();
		}

		private void OnSortExpand()
		{
			// Each expand handler closes the other two dropdowns, so only one list is open at a
			// time.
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

		private void OpenItemPopup(ISouls essence, System.Action onDone)
		{
			PopupRequestModel popupModel = _popupRequestService.GetEssenceDetailsPopup("CollectionPopup", essence, onDone);
			_popupService.Push(popupModel);
		}

	}
}
