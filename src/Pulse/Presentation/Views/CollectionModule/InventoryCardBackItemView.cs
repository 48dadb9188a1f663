/*
 * Shows one card back in an inventory scroller and ties its sale selection to the cell data.
 * SetData injects dependencies once, stores the data and redraws. RefreshCellView copies the
 * stored SelectedForSale flag into Selected and, in SELLING state, desaturates the primary card
 * back. Selection changes made on the cell are written back to the data, so the choice is kept
 * with the row rather than the cell.
 */
using System;
using BridaFen.Pulse.App.Controllers.Collection;
using BridaFen.Pulse.App.Controllers.CardBack;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryCardBackItemView : AbstractInventoryItemView
	{
		public CardBackCellData cardBackCellData { get; private set; }

		[SerializeField]
		private SaturationHelper saturationHelper;

		[SerializeField]
		private CardBackImageController image;

		[SerializeField]
		private GameObject glowEffectObject;

		public Action<InventoryCardBackItemView> onItemClickedEvent;

		private bool initialized;

		/// <summary>
		/// Inject runs only on the first SetData call, because SetData can be called again with new
		/// data for the same cell.
		/// </summary>
		private void Initialize()
		{
			if (!this.initialized)
			{
				this.gameObject.Inject();
				this.initialized = true;
			}
		}
		
		public void ConfigureAsset(CharacterConstants.CardbackResolution assetResolution, CharacterConstants.CardbackAssetType assetType)
		{
			this.image.AssetType = assetType;
			this.image.AssetResolution = assetResolution;
		}
		
		public void SetData(CardBackCellData cellData)
		{
			this.Initialize();
            this.cardBackCellData = cellData;
            this.RefreshCellView();
		}

		protected override void SelectedStatusChanged()
		{
			this.cardBackCellData.SelectedForSale = base.Selected;
		}

		public override bool CanBeSold
		{
			get
			{
				// The primary card back, which also gets the glow effect, is the one that cannot
				// be sold.
				return !this.cardBackCellData.isPrimary;
			}
		}

		public override void RefreshCellView()
		{
			UpdateCardBack();
			this.Selected = cardBackCellData.SelectedForSale;

			if (cardBackCellData.InventoryState == InventoryController.InventoryState.LISTING)
			{
				this.EnableItem(true);
			}
			else if (cardBackCellData.InventoryState == InventoryController.InventoryState.SELLING)
			{
				this.EnableItem(this.CanBeSold);
			}
		}

		protected override void EnableItem(bool enableItem)
		{
			this.saturationHelper.SetEnabled(enableItem);
		}

		public virtual void ClickItem()
		{
			if (this.onItemClickedEvent != null)
			{
				this.onItemClickedEvent(this);
			}
		}

		private void UpdateCardBack()
		{
			// A null CardBack leaves the image showing whatever the cell displayed before.
			if (cardBackCellData.CardBack != null)
			{
				image.CardBack = cardBackCellData.CardBack;
			}

			glowEffectObject.SetActive(cardBackCellData.isPrimary);
		}
	}
}
