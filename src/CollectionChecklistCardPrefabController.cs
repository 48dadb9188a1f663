/*
 * A scroller cell that shows one checklist card. SetData injects dependencies once per cell, then
 * pushes the item's character, locked state and optional sort-key highlight to the card
 * controller. Clicks are passed to the listener along with the cell itself.
 */
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Card;
using EnhancedUI.EnhancedScroller;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using System;
using BridaFen.Pulse.App.Controllers.Collection;

public class CollectionChecklistCardPrefabController : EnhancedScrollerCellView {
	[SerializeField]
	AbstractCardController cardController;

	private bool initialized = false;

	public CheckListCardItemData CardItemData { get; private set; }

	public Action<CollectionChecklistCardPrefabController> onItemClickedEvent;

	private void Initialize() {
		if(!initialized) {
			initialized = true;

			gameObject.Inject();
		}

		// This runs on every SetData call and clears any greyed-out look left from the previous
		// item before the new locked flag is applied.
		cardController.GreyOutCard(false);
	}

	public void SetData(CheckListCardItemData itemData) {
		Initialize();

		CardItemData = itemData;
		cardController.UpdateCharacter(CardItemData.Character, false);
		cardController.GreyOutCard(CardItemData.locked);
		// A null or empty sort key hides the highlight, so a recycled cell does not keep the
		// previous item's attribute.
		if(!string.IsNullOrEmpty(CardItemData.SortKey)){
			cardController.ShowAttributeHighlightForCharacter(CardItemData.SortKey, CardItemData.Character);
		} else {
			cardController.HideInfoHighlight();
		}
	}
	public void OnCardClicked() {
		if(onItemClickedEvent != null) {
			onItemClickedEvent(this);
		}
	}

}
