/*
 * Inventory tab strip with a sell mode: the go-to-sell button and the sell panel are swapped so
 * only one of them is shown. Start reads the preferred heights for selected and unselected tab
 * buttons from their layouts, telling them apart by which button is not interactable. The
 * activeButton setter then makes every other button interactable and resizes each button with
 * those heights. The sell panel shows the selected count against the limit and the gold total from
 * the current tab's controller.
 */
using System;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Collection;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryView : RadioButtons
	{
		[SerializeField]
		private GameObject sellPanel;

		[SerializeField]
		private Button goToSellStateButton;

		[SerializeField]
		private Button sellButton;

		[SerializeField]
		private Text selectedValue;

		[SerializeField]
		private Text goldValue;

        // Sizes for when the button is active or not.
        private float selectedHeight;
        private float unselectedHeight;

        private void Start()
        {
            // If several buttons are interactable, the last one read sets unselectedHeight; if no
            // button is non-interactable, selectedHeight stays at its default of zero.
            foreach (Button button in buttons)
            {
                if (button.IsInteractable())
                {
                    unselectedHeight = button.GetComponent<LayoutElement>().preferredHeight;
                }
                else
                {
                    selectedHeight = button.GetComponent<LayoutElement>().preferredHeight;
                }
            }
        }

        public void HandleEnableSellMode(Action onDone = null)
		{
			EnableSellMode();
			if (onDone != null)
			{
				onDone();
			}
		}

		public void HandleDisableSellMode(Action onDone = null)
		{
			DisableSellMode();
			if (onDone != null)
			{
				onDone();
			}
		}

		public void SetSellButonEnabled(bool enabled)
		{
			this.sellButton.interactable = enabled;
		}

		public void UpdateSellPanel(InventoryTabController currentTabController, Action onDone)
		{
			// Example: 3 items selected with a limit of 20 enables the sell button and shows
			// "3/20"; 0 selected disables it.
			this.sellButton.interactable = currentTabController.SelectedItemCount > 0;
			this.selectedValue.text = string.Format("{0}/{1}", currentTabController.SelectedItemCount, currentTabController.MaxItemsToSell);
			this.goldValue.text = currentTabController.TotalGoldForSelectedItems.ToString();
			if (onDone != null)
			{
				onDone();
			}
		}

        public override Button activeButton 
        {
            set
            {
                foreach (Button button in buttons)
                {
                    // Making the chosen button non-interactable is what marks it as selected, and
                    // it also picks the height applied on the next line.
                    button.interactable = button != value;
                    button.GetComponent<LayoutElement>().preferredHeight = button.interactable ? unselectedHeight : selectedHeight;
                    
                }
            }
        }

		private void EnableSellMode()
		{
			this.goToSellStateButton.gameObject.SetActive(false);
			this.sellPanel.gameObject.SetActive(true);
		}

		private void DisableSellMode()
		{
			this.sellPanel.gameObject.SetActive(false);
			this.goToSellStateButton.gameObject.SetActive(true);
		}
	}
}
