using System;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	/// <summary>
	/// Abstraction for the regard function of Gamer Decks in the Deck scene.
	/// This abstraction bundles the methods called by the AbstractDeckSceneFlowController or subscribed methods within
	/// the IndividualDeckController. Such actions comprise of sorting, filtering with methods returning data
	/// from the service and updating the UI thereafter.
	/// </summary>
	public class GamerDecksController : MonoBehaviour
	{
		// Associations of Controllers.
		[SerializeField]
		private IndividualDeckController deckController;
		[SerializeField]
		private TabComponent tabsController;

		// Inject _deckService for data flow and transactions.
		[Inject]
		IDeckService _deckService;

		// Observer methods to extend the functionalities of class objects.
		public event Action<ICharacter>				OnRemoveDeckCharacter;
		public event Action<ICharacter>				OnAddDeckCharacter;
		public event Action<IGamerDeck>				OnDeckSizeChanged;
		public event Action<IGamerDeck>				OnAutoDeck;
		public event Action							OnDeckChange;
		public event Action							OnClearDeck;
		public event Action							OnCardSlotClickedEvent;

		// Size of the current deck.
		int DesiredDeckSize
		{
			get
			{
				// Read from the service on every access, so it always reflects the current deck
				// index.
				return _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].DeckLength;
			}
		}

		/// <summary>
		/// Initializes the GamerDecksController object.
		/// </summary>
		public void Initialize()
		{
            // Tab buttons are matched to decks by position. GamerDecks needs at least as many
            // entries as there are buttons, and each button must be a DeckSelectionTabButton, or
            // the cast throws.
            int tabIndex = 0;
			// Initializes the TabsController and sets the current deck data.
			if (tabsController != null)
			{
				tabsController.Init(_deckService.GetCurrentDeckIndex(), OnTabClicked);

				foreach (TabButton tab in tabsController.buttons)
				{
					var deckButton = ((DeckSelectionTabButton)tab);
					deckButton.DeckSize = _deckService.GamerDecks[tabIndex].DeckLength;

					tabIndex++;
				}
			}

			// Without a deck controller the tabs are still set up, but no deck callbacks are
			// wired.
			if (deckController == null)
				return;

			// Initialize the DecksController's subscriptors.
			deckController.Initialize(OnRemoveCharacter, OnAddCharacter, OnDeckSizeChanging, OnClearDeckClicked, OnAutoDeckClicked, OnSwapCharacter, OnCardSlotClicked);
		}

		/// <summary>
		/// Executes the reloading of the decks, updating the view components.
		/// </summary>
		public void Reload()
		{
			// Executes the reloading of the current deck.
			deckController.Reload();

			// Loops through all the buttons and update their sizes to match any changes.
			int index = 0;
			// Runs after deckController.Reload so every tab's size badge matches the service after
			// a resize or auto-fill.
			if (tabsController != null)
			{
				foreach (TabButton tab in tabsController.buttons)
				{
					var deckButton = ((DeckSelectionTabButton)tab);
					deckButton.DeckSize = _deckService.GamerDecks[index].DeckLength;

					index++;
				}
			}
		}

		/// <summary>
		/// Save the altered decks to database.
		/// </summary>
		/// <param name="onComplete">Success Callback.</param>
		/// <param name="onError">Fail Callback.</param>
		public void SaveDecks(Action onComplete, Action<IErrors> onError)
		{
			// The response object is discarded, and success only signals onComplete.
			_deckService.SaveDecks(() =>
			{
				onComplete?.Invoke();
			}, onError);
		}

		/// <summary>
		/// Delegates the call to agregate a selected character to the that's selected to the decks in the
		/// IndividualDeckController component.
		/// </summary>
		/// <param name="characterModelStats">Character model.</param>
		/// <param name="position">Position in the deck.</param>
		public void AddCharacterToCurrentDeck(ICharacter characterModelStats, int position)
		{
			deckController.AddCharacter(characterModelStats, position);
		}

		/// <summary>
		/// Delegates the call to replace a character in the that's selected to the decks in the
		/// IndividualDeckController component.
		/// </summary>
		/// <param name="characterModelStats">Character model.</param>
		/// <param name="position">Position in the deck.</param>
		public void SwapCharacterOnCurrentDeck(ICharacter characterModelStats, int position)
		{
			deckController.SwapCharacter(characterModelStats, position);
		}

		/// <summary>
		/// Delegates the call to add a card controller to the that's selected to the decks in the
		/// IndividualDeckController component.
		/// </summary>
		/// <param name="cardController">Deck card controller.</param>
		public void AddControllerToCurrentDeck(DeckCardController cardController)
		{
			deckController.AddController(cardController);
		}

		/// <summary>
		/// Delegates the call to remove a character from the that's selected to decks the
		/// IndividualDeckController component.
		/// </summary>
		/// <param name="characterModelStats">Character model.</param>
		/// <param name="position">Position in the deck.</param>
		public void RemoveCharacterFromCurrentDeck(ICharacter characterModelStats, int position)
		{
			deckController.RemoveCharacter(characterModelStats, position);
		}

		/// <summary>
		/// Delegates the call to remove a controller from the that's selected to the decks in the
		/// IndividualDeckController component.
		/// </summary>
		/// <param name="characterModelStats">Character model.</param>
		/// <param name="destroyController">Should destroy the controller (game object).</param>
		public void RemoveControllerFromCurrentDeck(ICharacter characterModelStats, bool destroyController)
		{
			deckController.RemoveController(characterModelStats, destroyController);
		}

        /// <summary>
        /// Swap Decks function.
        /// </summary>
        /// <param name="tabIndex"></param>
        public void OnTabClicked(int tabIndex)
		{
			// Clicking the current tab is ignored, so its slots are not cleared and rebuilt.
			if (tabIndex == _deckService.GetCurrentDeckIndex())
			{
				return;
			}

			// An index past the last deck is ignored, leaving the current deck and slots
			// unchanged.
			if (tabIndex >= _deckService.GamerDecks.Length)
			{
				return;
			}

			// Slots are cleared before the index changes, so cards from the previous deck are gone
			// when Reload draws the new one.
			deckController.ClearSlots();

			var gamerDeck = _deckService.GamerDecks[tabIndex];
			_deckService.SetCurrentDeckIndex(tabIndex, gamerDeck.IsFull);
			Reload();

			OnDeckChange?.Invoke();
		}

		/// <summary>
		/// Called by parent object, removes Character from current Deck.
		/// </summary>
		/// <param name="selectedCharacter">Character model.</param>
		public void OnRemoveCharacter(ICharacter selectedCharacter, bool notify, int position)
		{
			// The deck model is updated first, then the controller, and listeners are notified
			// last.
			RemoveCharacterFromCurrentDeck(selectedCharacter, position);
			// The notify flag is passed on as the destroyController argument.
			RemoveControllerFromCurrentDeck(selectedCharacter, notify);
			OnRemoveDeckCharacter?.Invoke(selectedCharacter);
		}

		/// <summary>
		/// Called by parent object, adds Character to current Deck.
		/// </summary>
		/// <param name="cardController">Deck card controller.</param>
		public void OnAddCharacter(DeckCardController cardController, bool notify, int position)
		{
			// The character is always added to the deck model. The controller is attached, and
			// listeners notified, only when someone is subscribed and notify is true.
			AddCharacterToCurrentDeck(cardController.CharacterModel, position);
			if (OnAddDeckCharacter != null)
			{
				if (notify)
				{
					AddControllerToCurrentDeck(cardController);
					OnAddDeckCharacter.Invoke(cardController.CharacterModel);
				}
			}
		}

		/// <summary>
		/// Called by parent object, swap Characters in current Deck.
		/// </summary>
		/// <param name="cardController">Deck card controller.</param>
		public void OnSwapCharacter(DeckCardController cardController, bool notify, int position)
		{
			SwapCharacterOnCurrentDeck(cardController.CharacterModel, position);
		}

		/// <summary>
		/// Called by parent object when a slot alters it's state.
		/// </summary>
		public void OnCardSlotClicked()
		{
			OnCardSlotClickedEvent?.Invoke();
		}

		/// <summary>
		/// Called by parent object when deck size has changed. Modifies the size of the deck in the service
		/// and refreshes the UI.
		/// </summary>
		/// <param name="newDeckSize">New deck size.</param>
		public void OnDeckSizeChanging(int newDeckSize)
		{
			// Changes size and replicates it's transformation in the view.
			_deckService.ResizeDeck<SaveDecksResponse>(newDeckSize);
			// Reload follows the resize so the deck and tab sizes show the new length. Listeners
			// then receive the resized current deck.
			Reload();

			OnDeckSizeChanged?.Invoke(_deckService.GamerDecks[_deckService.GetCurrentDeckIndex()]);
		}

		/// <summary>
		/// Invokes remove functionality for Decks and clears the slots.
		/// </summary>
		public void OnClearDeckClicked()
		{
			// Only the service is cleared here. Refreshing the view is left to the OnClearDeck
			// listeners.
			_deckService.ClearDeck();
			OnClearDeck?.Invoke();
		}

		/// <summary>
		/// Automatically fills the Decks based on the criteria of picking Characters sequentially.
		/// </summary>
		public void OnAutoDeckClicked()
		{
			if (DesiredDeckSize != _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].DeckLength)
			{
				deckController.AutoDeckChangeSize(DesiredDeckSize);
			}

			// The auto-fill uses the current deck's length as its target size.
			_deckService.AutoDeck(DesiredDeckSize);
			Reload();

			// Listeners receive the deck after it is filled and the view is reloaded.
			OnAutoDeck?.Invoke(_deckService.GamerDecks[_deckService.GetCurrentDeckIndex()]);
		}

		/// <summary>
		/// Clears and reloads the deck card controller.
		/// </summary>
		public void Reset()
		{
			deckController.ClearSlots();
			deckController.Reload();
		}

		/// <summary>
		/// Refresh the state of the skill prep button.
		/// </summary>
		public void RefreshSkillPrepButton()
		{
			deckController.RefreshSkillPrepButton();
		}
	}
}
