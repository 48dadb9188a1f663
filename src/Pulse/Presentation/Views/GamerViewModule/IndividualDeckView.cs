/*
 * Lays out a deck of card views in slots supplied by DeckPositionsController and passes slot
 * events on to callbacks registered by the scene's flow controller. PostInject fills the two
 * deck-size options (10 and 15) before Start hands them to the drop-down. Init must run before a
 * slot is hovered, because the hover handlers read logicController. SetupCards parents each card
 * into its slot and wires every slot to this view's handlers, which forward add, remove, swap and
 * click events. The drop-down and the clear and auto-deck buttons forward size changes and deck
 * commands.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.Enums;
using BridaFen.Pulse.App.Services;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views.DeckSceneModule;
using BridaFen.Pulse.App.LoadingModule;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
	public class IndividualDeckView : MonoBehaviour
	{
		public Text leaderSkillLabel;
		public Text totalCardsCountLabel;
		public Text currentCardsCountLabel;

		[Inject]
		private ILocalizationService _localizationService;
		[Inject]
		private ILoadingService _loadingService;

		[SerializeField]
		private DeckPositionsController positionsController;
		[SerializeField]
		private DropDownController dropDownController;

		private DeckSceneFlowController logicController;

		/// <summary>
		/// Scale applied to every card that SetupCards parents into a slot.
		/// </summary>
		[SerializeField]
		protected float deckCardScale = 0.8f;

		/// <summary>
		/// Slot count used by the last SetupCards call; ClearSlots resets this many slots.
		/// </summary>
		private int currentDeckSize = 15;

		private List<object> sizes = new List<object>();

		/// <summary>
		/// Each callback starts as a no-op, so events that arrive before Init do nothing. Init may
		/// still set any of them to null, which is why every forwarder checks before invoking.
		/// </summary>
		private Action<DeckCardController, bool, int> onCardAdded = (a, b, c) => { };
		private Action<DeckCardController, bool, int> onCardSwapped = (a, b, c) => { };
		private Action<ICharacter, bool, int> onCardRemoved = (a, b, c) => { };
		private Action<int> onDeckSizeChanged = (a) => { };
		private Action onClearDeck = () => { };
		private Action onAutoDeck = () => { };
		private Action onCardSlotClicked = () => { };

		[PostInject]
		private void PostInject()
		{
			// Each option pairs a size with its localized label, whose key is built by appending
			// the size: 10 gives "loc_deck_size_10". List order is the drop-down's index order.
			sizes.Add (new DeckSize (10, _localizationService.GetStringForKey ("loc_deck_size_" + 10)));
			sizes.Add (new DeckSize (15, _localizationService.GetStringForKey ("loc_deck_size_" + 15)));
		}

		private void Start ()
		{
			// Starts with index 0 selected; SetupCards later selects the entry that matches the
			// deck it lays out.
			dropDownController.Initialize (
				sizes,
				0,
				DropDownClicked);
		}

		public void Init(DeckSceneFlowController logicController, 
			Action<DeckCardController, bool, int> onCardAdded,
			Action<ICharacter, bool, int> onCardRemoved,
			Action<int> onDeckSizeChanged,
			Action onClearDeck,
			Action onAutoDeck,
			Action<DeckCardController, bool, int> onCardSwapped,
			Action onCardSlotClicked
		)
		{
			this.logicController = logicController;
			this.onCardAdded = onCardAdded;
			this.onCardRemoved = onCardRemoved;
			this.onClearDeck = onClearDeck;
			this.onDeckSizeChanged = onDeckSizeChanged;
			this.onAutoDeck = onAutoDeck;
			this.onCardSwapped = onCardSwapped;
			this.onCardSlotClicked = onCardSlotClicked;
		}

		public void UpdateView(string leaderSkillText, string deckNumber, int nonEmptyCards, int totalCards)
		{
			leaderSkillLabel.text = leaderSkillText;
			currentCardsCountLabel.text = string.Format ("{0}", nonEmptyCards);
			totalCardsCountLabel.text = string.Format ("/{0}", totalCards);
		}

		/// <summary>
		/// Fills the slots for totalCards in order: card i goes to slot i, and a null entry leaves
		/// its slot initialized but empty. With totalCards 15 and 12 cards, slots 0–11 get cards
		/// and slots 12–14 are initialized empty. cards must not have more entries than there are
		/// slots, or the indexing runs past the slot list.
		/// </summary>
		public void SetupCards(List<AbstractCardController> cards, int totalCards = 15)
		{
			int i = 0;

			positionsController.ShowSlotsForLength (totalCards);
			var cardPositions = positionsController.GetSlotsForLength (totalCards);

			int item = 0;
			// Maps the deck size to its drop-down index; any other size keeps index 0.
			switch (totalCards) {
			case 10:
				item = 0;
				break;
			case 15:
				item = 1;
				break;
			case 20:
				item = 2;
				break;
			}

			dropDownController.SelectItem (item);

			foreach (var card in cards) {

				cardPositions [i].Initialize (i, OnCardSlotEnter, OnCardSlotExit, OnCardAddedCallback, OnCardRemovedCallback, OnCardSwappedCallback, OnCardSlotClicked, card);

				if (card != null) {
					// Fits the card to its slot: scaled by deckCardScale, centred, and stretched
					// to the slot's rect by zeroing both offsets.
					var rectTransform = card.transform as RectTransform;
					rectTransform.SetParent (cardPositions [i].CardSlotTransform);
					rectTransform.localScale = Vector3.one * deckCardScale; 
					rectTransform.anchoredPosition3D = Vector3.zero;
					rectTransform.offsetMax = Vector2.zero;
					rectTransform.offsetMin = Vector2.zero;

					var cardDraggableController = card.GetComponent<CardDraggableController> ();
					// The card's drag controller records the slot the card now sits in.
					cardDraggableController.slot = cardPositions [i];
				}

				i++;
			}

			// Continues from the first slot after the last card, so every remaining slot still
			// gets the handlers.
			for (; i < cardPositions.Count; i++) {
				cardPositions [i].Initialize (i, OnCardSlotEnter, OnCardSlotExit, OnCardAddedCallback, OnCardRemovedCallback, OnCardSwappedCallback, OnCardSlotClicked);
			}

			currentDeckSize = totalCards;
		}

		/// <summary>
		/// While a card is selected, entering a slot registers that slot as a drop target on the
		/// card's drag controller; OnCardSlotExit removes it again.
		/// </summary>
		public void OnCardSlotEnter(RectTransform target)
		{
			if (logicController.selectedCard != null) {
				var draggableCardController = logicController.selectedCard.GetComponent<CardDraggableController> ();
				draggableCardController.AddTarget (target);
			}
		}

		public void OnCardSlotExit(RectTransform target)
		{
			if (logicController.selectedCard != null) {
				var draggableCardController = logicController.selectedCard.GetComponent<CardDraggableController> ();
				draggableCardController.RemoveTarget (target);
			}
		}

		public void OnCardAddedCallback(
			DeckCardController cardController,
			bool notify,
			int position)
		{
			if (onCardAdded != null) {
				onCardAdded (cardController, notify, position);
			}
		}

		public void OnCardRemovedCallback(
			ICharacter stats,
			bool notify,
			int position)
		{
			if (onCardRemoved != null) {
				onCardRemoved (stats, notify, position);
			}
		}

		public void OnCardSwappedCallback(
			DeckCardController cardController,
			bool notify,
			int position)
		{
			if (onCardSwapped != null) {
				onCardSwapped (cardController, notify, position);
			}
		}

		public void OnCardSlotClicked()
		{
			if (onCardSlotClicked != null) {
				onCardSlotClicked ();
			}
		}

		/// <summary>
		/// cell must be a DeckSizeCell. The new slot count is shown before the size-change callback
		/// learns the new size.
		/// </summary>
		public void DropDownClicked(int item, object cell)
		{
			var deckSizeCell = (DeckSizeCell)cell;
			var deckSize = deckSizeCell.Content;

			positionsController.ShowSlotsForLength (deckSize.deckSize);

			if (onDeckSizeChanged != null) {
				onDeckSizeChanged (deckSize.deckSize);
			}
		}

		public void ChangeDeckSize(int deckSize)
		{
			positionsController.ShowSlotsForLength (deckSize);
		}

		/// <summary>
		/// Uses currentDeckSize, so it resets the slots laid out by the most recent SetupCards
		/// call.
		/// </summary>
		public void ClearSlots()
		{
			foreach (var cardSlot in positionsController.GetSlotsForLength (currentDeckSize)) {
				cardSlot.Reset ();
			}
		}

		public void OnClearDeck()
		{
			if (onClearDeck != null) {
				onClearDeck ();
			}
		}

		public void OnAutoDeck()
		{
			// Starts a BlockInput loading state before the auto-deck callback runs, so input is
			// already blocked while the callback works.
			_loadingService.StartLoading (LoadingType.BlockInput);

			if (onAutoDeck != null) {
				onAutoDeck ();
			}
		}
	}
}
