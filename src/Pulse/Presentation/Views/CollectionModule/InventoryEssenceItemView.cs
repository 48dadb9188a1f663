/*
 * Shows one essence entry in the inventory scroller and keeps its sale selection in the cell data.
 * SetData injects once, stores the data and redraws through the essence controller. Selection
 * changes are written back to SelectedForSale, and RefreshCellView reads that flag back into
 * Selected. Essences can always be sold, so the cell is fully saturated in both LISTING and
 * SELLING states.
 */
using System;
using BridaFen.Pulse.App.Controllers.Collection;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryEssenceItemView : AbstractInventoryItemView
	{
		public EssenceCellData essenceCellData { get; private set; }

		[SerializeField]
		private SaturationHelper saturationHelper;

		[SerializeField]
		private EssenceCellController essenceController;
		
		[SerializeField]
		private Button button;

		public Action<InventoryEssenceItemView> onItemClickedEvent;
		
		private bool initialized;
		
		/// <summary>
		/// Inject runs on the first SetData only; later calls with other data skip it.
		/// </summary>
		private void Initialize()
		{
			if (!this.initialized)
			{
				this.gameObject.Inject();
				this.initialized = true;
			}
		}
		
		public void ConfigureAsset(CharacterConstants.CardResolution assetResolution, CharacterConstants.CharacterAssetType assetType)
		{
			this.essenceController.AssetType = assetType;
			this.essenceController.AssetResolution = assetResolution;
		}
		
		public void SetData(EssenceCellData cellData)
		{
			this.Initialize();
            this.essenceCellData = cellData;
            this.RefreshCellView();
		}

		protected override void SelectedStatusChanged()
		{
			this.essenceCellData.SelectedForSale = base.Selected;
		}

		public override bool CanBeSold
		{
			get
			{
				// Because this is always true, the SELLING branch in RefreshCellView gives the
				// same result as LISTING.
				return true;
			}
		}

		public override void RefreshCellView()
		{
			this.essenceController.Init(essenceCellData.GamerSoul, false, null);
			this.Selected = essenceCellData.SelectedForSale;

			if (essenceCellData.InventoryState == InventoryController.InventoryState.LISTING)
			{
				this.EnableItem(true);
			}
			else if (essenceCellData.InventoryState == InventoryController.InventoryState.SELLING)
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
	}
}
