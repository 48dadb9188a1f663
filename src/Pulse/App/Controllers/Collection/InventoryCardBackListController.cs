/*
 * Lists the gamer's card backs in an EnhancedScroller, followed by empty slot cells up to the
 * current capacity and an Add cell while more capacity can be bought. Initialize builds the cell
 * data, preloads one asset per card back and only then becomes the scroller delegate, so cells
 * draw with their assets ready. Clicking a card back opens a details popup while listing or
 * toggles sale selection while selling. GetItemIdsToSell maps the selected cell indexes back to
 * card-back ids. Clear resets initialized, so the next Initialize rebuilds from scratch.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Presentation.Views.CollectionModule;
using System;
using System.Collections.Generic;
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.MVP.Popups.Messages;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.App.UI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Collection
{
	public class InventoryCardBackListController : InventoryTabController, IEnhancedScrollerDelegate
	{
		/// <summary>
		/// These strings serve both as each cell's ItemType and as the cellIdentifier values that
		/// GetCellView switches on.
		/// </summary>
		public class CellType
		{
			public const string CARD_BACK = "CardBack";
			public const string SLOT = "Slot";
			public const string ADD = "Add";
		}

		private List<CardBackCellData> itemDataList = new List<CardBackCellData>();

		/// <summary>
		/// Nothing happens before injection. A repeat call only refreshes the visible cells.
		/// initialized becomes true only inside the preload callback, after the delegate is set.
		/// </summary>
		public override void Initialize()
		{
			if (!injected)
			{
				return;
			}

			if (initialized == true)
			{
				myScroller.RefreshActiveCellViews();
				return;
			}

			StartLoading();

			CreateContentDataList();

			PreloadAssets(assetsToPreload, () =>
			{
				myScroller.Delegate = this;
				UpdateUI();
				StopLoading();
				initialized = true;
			});
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			return itemDataList.Count;
		}

		/// <summary>
		/// Also drops the pending sale selection and any active loading spinner, then resets
		/// initialized so the next Initialize rebuilds everything.
		/// </summary>
		public void Clear()
		{
			if (itemDataList == null)
				return;

			StopLoading();
			itemDataList.Clear();
			itemsToSellDataIndexList.Clear();
			myScroller.ReloadData();
			myScroller.ClearRecycled();
			initialized = false;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
			if (scroller.scrollDirection == EnhancedScroller.ScrollDirectionEnum.Vertical)
				return itemDataList[dataIndex].size.y;
			else
				return itemDataList[dataIndex].size.x;
		}

		/// <summary>
		/// SLOT cells get no setup. CARD_BACK cells get their asset resolution and type before
		/// SetData, and ADD cells only get a click handler.
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
			EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefabViewByType(itemDataList[dataIndex].ItemType));
			switch (cellView.cellIdentifier)
			{
				case CellType.CARD_BACK:
					{

						InventoryCardBackItemView inventoryCardBackItemView = (InventoryCardBackItemView)cellView;

						inventoryCardBackItemView.ConfigureAsset(inventoryController.AssetsConfiguration.InventoryCardbackAssetsConfiguration.AssetResolution, inventoryController.AssetsConfiguration.InventoryCardbackAssetsConfiguration.AssetType);

						inventoryCardBackItemView.SetData(itemDataList[dataIndex]);
						inventoryCardBackItemView.onItemClickedEvent = HandleClickOnCardBack;
					}
					break;
				case CellType.ADD:
					((InventoryCardBackItemAddView)cellView).onItemClickedEvent = HandleClickOnAddSlot;
					break;
			}

			return cellView;
		}

		/// <summary>
		/// For example, with MaxCardBacksCapacity 10 and 7 owned card backs, 3 SLOT cells follow
		/// the card backs. Since 10 cells is less than a FinalMaxCardBacksCapacity of 15, an ADD
		/// cell is also appended, giving 11 cells.
		/// </summary>
		protected override void CreateContentDataList()
		{
			assetsToPreload = new List<AssetDescriptor>();
			itemDataList?.Clear();
			

			Dictionary<long, IGamerCardBack> cardBacksCollection = inventoryController.Gamer.CardBacks;
			foreach(KeyValuePair<long, IGamerCardBack> cardBack in cardBacksCollection)
			{
				var assetDescriptor = new AssetDescriptor(
					AssetPath.GetCardBackAssetBundlePath(cardBack.Key, 
						inventoryController.AssetsConfiguration.InventoryCardbackAssetsConfiguration.AssetResolution), 
					AssetPath.GetCardbackAssetName(inventoryController
						.AssetsConfiguration.InventoryCardbackAssetsConfiguration.AssetResolution), 
					AssetPath.GetCardbackSubAssetName
						(inventoryController.AssetsConfiguration.InventoryCardbackAssetsConfiguration.AssetType));
				
					
				assetsToPreload.Add(assetDescriptor);
				itemDataList.Add(CreateItemData(CellType.CARD_BACK, _dataModelService.GetMasterDataModelEntryById<ICardBacks>(cardBack.Key)));
			}

			// Set before slots are added, so the count covers only owned card backs.
			TotalItemCount = itemDataList.Count;
			int filledSlots = inventoryController.Gamer.MaxCardBacksCapacity - itemDataList.Count;
			// When owned card backs meet or exceed capacity, the count is zero or negative and no
			// slots are added.
			for (int i = 0; i < filledSlots; i++)
			{
				itemDataList.Add(CreateItemData(CellType.SLOT, null));
			}
			if (itemDataList.Count < inventoryController.Gamer.FinalMaxCardBacksCapacity)
			{
				itemDataList.Add(CreateItemData(CellType.ADD, null));
			}
		}

		/// <summary>
		/// Only real card backs are compared with the gamer's PrimaryBack. Slot and add cells keep
		/// isPrimary false and have a null CardBack.
		/// </summary>
		private CardBackCellData CreateItemData(string type, ICardBacks cardBack)
		{
			var itemData = new CardBackCellData();
			itemData.ItemType = type;
			itemData.CardBack = cardBack;
			if (cardBack != null)
			{
                itemData.isPrimary = cardBack.Id.Equals(inventoryController.Gamer.PrimaryBack);
            }
			itemData.InventoryState = inventoryController.CurrentInventoryState;
			itemData.size = GetPrefabViewByType(itemData.ItemType).GetComponent<RectTransform>().rect.size;
			return itemData;
		}

		/// <summary>
		/// Runs on an inventory state change: every cell takes the new state and loses its sale
		/// selection.
		/// </summary>
		protected override void UpdateItemDataState()
		{
			for (var i = 0; i < itemDataList.Count; i++)
			{
				itemDataList[i].InventoryState = inventoryController.CurrentInventoryState;
				itemDataList[i].SelectedForSale = false;
			}
		}

		/// <summary>
		/// Reports the current capacity, not FinalMaxCardBacksCapacity.
		/// </summary>
		protected override int InventoryCapacity
		{
			get
			{
				return inventoryController.Gamer.MaxCardBacksCapacity;
			}
		}

		/// <summary>
		/// Each stored index is a position in itemDataList, so the ids come from the list as it is
		/// now. Selected indexes [0, 2] yield the ids of the first and third cells.
		/// </summary>
		public override long[] GetItemIdsToSell()
		{
			long[] ids = new long[itemsToSellDataIndexList.Count];
			for (int i = 0; i < itemsToSellDataIndexList.Count; i++)
			{
				ids[i] = itemDataList[itemsToSellDataIndexList[i]].CardBack.Id;
			}

			return ids;
		}

		public override void CleanData()
		{
			Clear();
		}

		private void HandleClickOnAddSlot(InventoryCardBackItemAddView addCardBackView)
		{
			// The list is refreshed in the callback given to PurchaseCardBackSlot.
			inventoryController.PurchaseCardBackSlot(() =>
			{
				RefreshList(false);
			});
		}

		private void HandleClickOnCardBack(InventoryCardBackItemView cardView)
		{
			if (!proccessingClickedItem)
			{
				proccessingClickedItem = true;
				// A click opens the details popup while listing and toggles the sale selection
				// while selling; in any other state the flag stays set.
				if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.LISTING)
				{
					OpenItemPopup(cardView.cardBackCellData.CardBack,
						()=> { proccessingClickedItem = false; });
                }
				else if (inventoryController.CurrentInventoryState == InventoryController.InventoryState.SELLING)
				{
					// The sell panel is updated only when the callback reports that the selection
					// changed; the click guard is released either way.
					HandleClickOnItemToSell(cardView, cardView.cardBackCellData.CardBack.SellValue, (listWasModified) =>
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
		/// Called back by the details popup when a card back is equipped, and refreshes the list
		/// through the base RefreshList.
		/// </summary>
		private void OnCardbBackEquipped(ICardBacks equippedCardBack)
		{
			RefreshList(false);
		}

		private void OpenItemPopup(ICardBacks cardBack, Action onDone)
		{
			// Passes onDone through so closing the popup releases the click guard.
			var popupRequestModel = _popupRequestService.GetCardBackDetailsPopup("CollectionPopup", cardBack, OnCardbBackEquipped, onDone);
			_popupService.Push(popupRequestModel, LoadingType.TimeBasedSpinnerOverlay);
		}
	}
}
