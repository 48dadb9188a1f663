/*
 * Shows one character card in the inventory scroller, with deck markers or a sort-attribute
 * highlight, sale-state greying and an animated effect for max-fused characters. SetData injects
 * once, stores the data and calls RefreshCellView, which mirrors SelectedForSale into Selected;
 * changes to Selected flow back into the data. The effect animator's scale is captured in Awake
 * and restored in OnDisable, so a disabled cell starts clean when it is shown again.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Collection;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Views.CollectionModule
{
	public class InventoryCardItemView : AbstractInventoryItemView
	{
		public CardCellData cardCellData { get; private set; }

		[SerializeField]
		private AbstractCardController cardController;

		[SerializeField]
		private Animator evovableAnimator;

		[SerializeField]
		private GameObject evovableAnimSprites;
		
		public Action<InventoryCardItemView> onItemClickedEvent;

		private bool initialized;

		private Vector3 defaultScale;

		private void Awake()
		{
			defaultScale = evovableAnimator.transform.localScale;
		}

		private void Initialize()
		{
			if (!this.initialized)
			{
				this.gameObject.Inject();
				this.initialized = true;
			}
		}

		private void OnDisable()
		{
			//The evovable animator gameobject add to animation object in pooling view , need to reset the state.
			evovableAnimSprites.SetActive(false);
			evovableAnimator.enabled = false;
			evovableAnimator.transform.localScale = defaultScale;
		}
		
		public void ConfigureAsset(CharacterConstants.CardResolution assetResolution, CharacterConstants.CharacterAssetType assetType)
		{
			this.cardController.AssetType = assetType;
			this.cardController.AssetResolution = assetResolution;
		}
		
		public void SetData(CardCellData itemData)
		{
			this.Initialize();
            this.cardCellData = itemData;
            this.RefreshCellView();
		}
		
		protected override void SelectedStatusChanged()
		{
			this.cardCellData.SelectedForSale = base.Selected;
		}

		public override bool CanBeSold
		{
			get
			{
				// Example: a card with null or empty deckIndexes that is not in research returns
				// true. A card in any deck, or in research, returns false and is greyed out in
				// SELLING state.
				return (cardCellData.deckIndexes == null || cardCellData.deckIndexes.Count == 0) && !cardCellData.IsInResearch;
			}
		}

		public override void RefreshCellView()
		{
			this.cardController.UpdateCharacter(this.cardCellData.Character, false, false);
			// With no sort key or the "loc_sort_none" key, the card shows which decks hold it; any
			// other key highlights that attribute instead.
			if (string.IsNullOrEmpty(cardCellData.SortKey) || cardCellData.SortKey == "loc_sort_none")
			{
				this.cardController.ShowDeckIndicators(this.cardCellData.deckIndexes);
			}
			else
			{
				this.cardController.ShowAttributeHighlightForCharacterProfileStats(this.cardCellData.SortKey, this.cardCellData.Character);
			}

			this.Selected = cardCellData.SelectedForSale;

			if (cardCellData.InventoryState == InventoryController.InventoryState.LISTING)
			{
				this.EnableItem(true);
			}
			else if (cardCellData.InventoryState == InventoryController.InventoryState.SELLING)
			{
				this.EnableItem(this.CanBeSold);
			}

			// StartCoroutine cannot run on an inactive object. An inactive cell therefore keeps
			// the state OnDisable left, with the effect off.
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(SetEvovableVFXEnable(cardCellData.Character.IsMaxFused));
			}
		}

		private IEnumerator SetEvovableVFXEnable(bool enable)
		{
			// Polls once per frame until the Animator reports it is initialized, then applies the
			// flag to the animator, its sprites and its IsEvovable parameter.
			while (!evovableAnimator.isInitialized)
				yield return 0;

			evovableAnimator.enabled = enable;
			evovableAnimSprites.SetActive(enable);
			evovableAnimator.SetBool("IsEvovable", enable);
		}

		protected override void EnableItem(bool enableItem)
		{
			this.cardController.GreyOutCard(!enableItem);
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
