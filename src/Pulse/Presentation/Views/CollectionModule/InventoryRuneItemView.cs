/*
 * Shows one rune in the inventory scroller: its icon, rarity, an equipped label and a saturation
 * state for selling. SetData injects once, stores the data and redraws. Selected is restored from
 * SelectedForSale on each refresh and written back when it changes. The rune's IsInUse flag drives
 * both the equipped label and whether it can be sold, so an equipped rune shows the label and is
 * desaturated while selling.
 */
using System;
using BridaFen.Pulse.App.Controllers.Collection;
using BridaFen.Pulse.App.Controllers.Rune;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using BridaFen.Pulse.Presentation.Views.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
    public class InventoryRuneItemView : AbstractInventoryItemView
    {
        public RuneCellData runeCellData { get; private set; }

        [SerializeField]
        private SaturationHelper saturationHelper;

        [SerializeField]
        private RuneImageController icon;

        [SerializeField]
        private GameObject equippedLabel;

        [SerializeField]
        private RarityView2 rarityView;

        [SerializeField]
        private Button button;

        public Action<InventoryRuneItemView> onItemClickedEvent;

        private bool initialized;

        private void Initialize()
        {
            if (!this.initialized)
            {
                this.gameObject.Inject();
                this.initialized = true;
            }
        }

        public void SetData(RuneCellData cellData)
        {
            this.Initialize();
            this.runeCellData = cellData;
            this.RefreshCellView();
        }

        protected override void SelectedStatusChanged()
        {
            this.runeCellData.SelectedForSale = base.Selected;
        }

        public override bool CanBeSold
        {
            get
            {
                // Example: a rune with IsInUse true returns false here, so in SELLING state
                // EnableItem(false) desaturates it.
                return !this.runeCellData.RuneProfile.IsInUse;
            }
        }

        public override void RefreshCellView()
        {
            // Selected is restored first, so a cell given new data shows that row's stored choice
            // rather than the previous row's.
            this.Selected = runeCellData.SelectedForSale;
            this.icon.Rune = runeCellData.RuneProfile;
            this.equippedLabel.SetActive(runeCellData.RuneProfile.IsInUse);
            this.rarityView.UpdateView((int)runeCellData.RuneProfile.Rarity);

            if (runeCellData.InventoryState == InventoryController.InventoryState.LISTING)
            {
                this.EnableItem(true);
            }
            else if (runeCellData.InventoryState == InventoryController.InventoryState.SELLING)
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
