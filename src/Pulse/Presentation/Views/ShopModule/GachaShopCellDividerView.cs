/*
 * Shows a title in a scroller divider cell, taken from the cell data's Data through ToString, or
 * empty when Data is null.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Controllers.Gacha;

namespace BridaFen.Pulse.Presentation.Views.ShopModule {
    public class GachaShopCellDividerView : EnhancedScrollerCellView {
#pragma warning disable 0649
        [SerializeField]
        private Text title;
#pragma warning restore 0649

        private string titleText;

        private bool initialized;

        /// <summary>
        /// Injects dependencies into the game object only on the first call, so a reused cell is
        /// not injected again.
        /// </summary>
        private void Initialize() {
            if (this.initialized == false) {
                this.gameObject.Inject();

                this.initialized = true;
            }
        }

        public void SetData(GachaShopCellData itemData) {
            this.Initialize();

            // A null item leaves the previous title on screen.
            if (itemData != null) {
                this.titleText = itemData.Data == null ? string.Empty : itemData.Data.ToString();
                this.SetupUI();
            }
        }

        private void SetupUI() {
            this.title.text = this.titleText;
        }

        private void ClearUI() {
            this.title.text = string.Empty;
        }
    }
}
