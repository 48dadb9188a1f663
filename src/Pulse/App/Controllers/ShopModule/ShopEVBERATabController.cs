/*
 * Lists the shop's Evbera items in the scroller, making each one either an invite cell or a
 * purchase cell, and preloads one banner asset per item. CreateDataList fetches the items
 * asynchronously, fills the list and the descriptors, and then runs the callback. GetCellView sets
 * each view's data and click handler as the cell is fetched. A click on an invite item opens the
 * invitation UI, and its errors go to the error controller; any other click starts the purchase of
 * that item's bundle.
 */
using BridaFen.Infrastructure.AssetBundles;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.App.LCDControllers;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.ShopModule.Services;
using BridaFen.Pulse.Presentation.Views.ShopModule;
using EnhancedUI.EnhancedScroller;
using LCD;
using System;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.ShopModule
{
	public class ShopEVBERATabController : ShopTabController, IEnhancedScrollerDelegate
	{
		[Inject]
		private LCDController _lcdController;
		[Inject]
		private IErrorService _errorService;
		[Inject]
		private App.Controllers.ErrorController.IErrorController _errorController;

		private List<ShopPopupEVBERAItemData> itemDataList;

		public class CellType
		{
			public const string EVBERA = "EVBERA";
			public const string INVITE = "Invite";
		}

		protected override IEnhancedScrollerDelegate GetDelegate
		{
			get { return this; }
		}

		protected override void CreateDataList(Action callback)
		{
			assetsToPreload = new List<AssetDescriptor>();
			// Both lists are rebuilt on every call, so items from an earlier load are dropped.
			itemDataList = new List<ShopPopupEVBERAItemData>();

			shopPopupController.GetEvberaShopItems(delegate(List<IEvberaShop> evberaBundles)
			{
				for (int i = 0; i < evberaBundles.Count; i++)
				{
					itemDataList.Add(CreateCellData(evberaBundles[i]));
					// Unlike the bundle list, a descriptor is added for every item on every call,
					// whatever the preload state.
					AssetDescriptor desc = new AssetDescriptor("shop~ascbanners", AssetPath.GetShopEVBERABannerAssetName(evberaBundles[i].BannerId), "full");
					assetsToPreload.Add(desc);
				}

				// Called only after every item has been added, inside the asynchronous result.
				callback();
			});
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
			// Throws if the scroller asks before CreateDataList has created the list.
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
			EnhancedScrollerCellView cellView = scroller.GetCellView(GetPrefab(itemDataList[dataIndex].CellType));
			// Both the INVITE and EVBERA prefabs must carry an EVBERABundleCellView, or this cast
			// throws.
			EVBERABundleCellView itemView = (EVBERABundleCellView)cellView;
			itemView.SetData(itemDataList[dataIndex]);
			// Assigned with = each time, so a recycled view keeps just the current handler.
			itemView.OnItemClickedEvent = HandleClickOnBundle;
			return cellView;
		}

		private ShopPopupEVBERAItemData CreateCellData(IEvberaShop evberaShop)
		{
			ShopPopupEVBERAItemData itemData = new ShopPopupEVBERAItemData(evberaShop);
			// prefabSizes must hold both the INVITE and EVBERA keys, or this lookup throws for the
			// missing type.
			itemData.Size = evberaShop.IsInviteItem ? prefabSizes[CellType.INVITE] : prefabSizes[CellType.EVBERA];
			// The cell type uses the same choice as the size, so each cell gets the prefab that
			// matches its size.
			itemData.CellType = evberaShop.IsInviteItem ? CellType.INVITE : CellType.EVBERA;
			return itemData;
		}

		private void HandleClickOnBundle(EVBERABundleCellView cellView)
		{
			// The invite flag on the view's item decides the path: invitation UI or purchase.
			if (cellView.EvberaShop.IsInviteItem)
			{
				_lcdController.OpenInvitationUI(null, OnInvitationError);
			}
			else
			{
				shopPopupController.AttempEVBERAPurchase(cellView.EvberaShop.EVBERABundle);
			}
		}

		private void OnInvitationError(LCDError error)
		{
			// Converts the invitation error into an error for the error controller, with no extra
			// action.
			_errorController.ProcessError(_errorService.GetInviteError(error), null, ErrorConstants.ErrorAction.NONE);
		}
	}
}
