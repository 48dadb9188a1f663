/*
 * Keeps a list of card controllers lined up slot for slot with the gamer deck that the deck
 * service marks as current, and pushes that deck's state (leader skill name, one-based deck
 * number, filled and total slot counts) into the deck view. Initialize stores the caller's
 * callbacks and wires the view to them and to this controller's size, clear and auto-deck
 * handlers. It then builds the card controllers once through PopulateScrollableArea; later Reload
 * calls update those controllers in place. The listPopulated flag is the shared state: ClearSlots
 * empties the list and resets the flag, so the next Reload rebuilds from the deck. Deck-model
 * edits (AddCharacter, RemoveCharacter) and controller-list edits (AddController,
 * RemoveController) are separate methods; only SwapCharacter changes both.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.GamerViewModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.App.Controllers.ControllerModels;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using System.Linq;
using BridaFen.Pulse.App.Factories;
using Zenject;
using BridaFen.Pulse.Domain.DeckModule.Services;

namespace BridaFen.Pulse.App.Controllers.GamerControllers
{
	public class IndividualDeckController : MonoBehaviour
	{
		[Inject]
		private IDeckService _deckService;
		[Inject]
		private ICharacterService _characterService;
		[Inject]
		private DeckCardFactory _deckCardFactory;
		[Inject]
		private IKeyValueService _keyValueService;
		
		[SerializeField]
		private IndividualDeckView deckView = null;
		[SerializeField]
		private DeckSceneFlowController logicController = null;
		[SerializeField]
		private CharacterConstants.CharacterAssetType assetType = CharacterConstants.CharacterAssetType.Full;
		[SerializeField]
		private CharacterConstants.CardResolution assetResolution;

		/// <summary>
		/// Deck and DeckIndex are read from the deck service on every access, so if the current
		/// index changes elsewhere, every method below works on the new deck.
		/// </summary>
		protected IGamerDeck Deck
		{
			get
			{
				return _deckService.GamerDecks[DeckIndex];
			}
		}

		protected int DeckIndex
		{
			get
			{
				return _deckService.GetCurrentDeckIndex();
			}
		}

		/// <summary>
		/// These hold the callbacks passed to Initialize, and null means no listener.
		/// OnDeckSizeChanged and OnAutoDeck also decide whether ChangeDeckSize and AutoDeck do
		/// anything at all.
		/// </summary>
		protected System.Action<ICharacter, bool, int> OnCardRemoved = null;
		protected System.Action<DeckCardController, bool, int> OnCardAdded = null;
		protected System.Action<DeckCardController, bool, int> OnCardSwapped = null;
		protected System.Action OnCardSlotClicked = null;
		protected System.Action<int> OnDeckSizeChanged = null;
		protected System.Action OnClearDeck = null;
		protected System.Action OnAutoDeck = null;
		[SerializeField]
		private List<AbstractCardController> deckCardControllers;

		[SerializeField]
		private ButtonWithNotification skillPrepButton = null;

		/// <summary>
		/// This is true once PopulateScrollableArea has built controllers for the deck. It stays
		/// true until ClearSlots resets it, and RemoveController does nothing while it is false.
		/// </summary>
		private bool listPopulated = false;

		public void Initialize(
			System.Action<ICharacter, bool, int> onCardRemoved = null,
			System.Action<DeckCardController, bool, int> onCardAdded = null,
			System.Action<int> onDeckSizeChanged = null,
			System.Action onClearDeck = null,
			System.Action onAutoDeck = null,
			System.Action<DeckCardController, bool, int> onCardSwapped = null,
			System.Action onCardSlotClicked = null)
		{
			// Initialize starts from a fresh list, so any controllers assigned in the inspector
			// are dropped.
			this.deckCardControllers = new List<AbstractCardController>();
			this.OnCardRemoved = onCardRemoved;
			this.OnCardAdded = onCardAdded;
			this.OnDeckSizeChanged = onDeckSizeChanged;
			this.OnClearDeck = onClearDeck;
			this.OnAutoDeck = onAutoDeck;
			this.OnCardSwapped = onCardSwapped;
			this.OnCardSlotClicked = onCardSlotClicked;

			// The badge on the skill button follows ShouldShowNotification, which the button calls
			// whenever it refreshes.
			this.skillPrepButton.badgeCondition = this.ShouldShowNotification;

			this.deckView.Init(this.logicController, this.OnCardAdded, this.OnCardRemoved, this.ChangeDeckSize, this.ClearDeck, this.AutoDeck, this.OnCardSwapped, this.OnCardSlotClicked);

			// While listPopulated is false, Reload itself builds the controllers, so the
			// PopulateScrollableArea call after it returns at its guard.
			Reload();
												
			PopulateScrollableArea();

			RefreshDeckView();
		}

		/// <summary>
		/// The view and skill button are refreshed first. After that, existing controllers are
		/// updated in place if the list is built, or the list is built from the deck if not.
		/// </summary>
		public void Reload()
		{
			RefreshDeckView();
			RefreshSkillPrepButton();
			if (listPopulated) 
			{
				RefreshDeckController();
			}
			else
			{
				PopulateScrollableArea();
			}
		}

		public void RefreshSkillPrepButton()
		{
			if (this.skillPrepButton != null)
			{
				skillPrepButton.Refresh();
			}
		}

		/// <summary>
		/// Subtracts the skill points of every non-null slot from the stored total and shows the
		/// badge on any remainder. For example, a total of 10 with slots using 4 and 6 leaves 0, so
		/// no badge; slots using 4 and 3 leave 3, so the badge shows. A negative remainder also
		/// shows the badge.
		/// </summary>
		private bool ShouldShowNotification()
		{
			int availableSkillPoints = _keyValueService.GetIntValue("deck_skill_points");
			for(int i = 0; i < this.Deck.DeckLength; i++)
			{
				IGamerDeckSlot slot = this.Deck.GetDeckSlotAtIndex(i);
				if(slot != null)
				{
					availableSkillPoints = availableSkillPoints - slot.SkillPoints;
				}
			}
			return availableSkillPoints != 0;
		}

		private void RefreshDeckView()
		{
			if (this.deckView)
			{
				// The deck index is zero-based but is shown one-based, so index 0 is displayed as
				// "1".
				string deckIndexString = (DeckIndex + 1).ToString();
				this.deckView.UpdateView(
					this.GetLeaderSkillName(),
					deckIndexString,
					this.Deck.NonEmptyCardsCount,
					this.Deck.DeckLength
				);
			}
		}

		/// <summary>
		/// Indexes deckCardControllers by slot number, so the list must stay aligned with deck
		/// slots, as PopulateScrollableArea builds it. Slots whose character model lookup returns
		/// null are left untouched.
		/// </summary>
		private void RefreshDeckController()
		{
			//Update all card controllers
			IGamerDeck deck = this.Deck;
			int deckLength = deck.DeckLength;
			for (int i = 0; i < deckLength; i++)
			{
				long characterId = deck.GetCharacterAtIndex(i);
				ICharacter characterModel = GetCharacterModelById(characterId);
				if (characterModel != null)
				{
					bool isLeader = _deckService.IsCharacterLeaderWithDeck(characterId, this.Deck);

					DeckCardController deckCardController = this.deckCardControllers[i] as DeckCardController;
					deckCardController.GamerDeckSlot = this.Deck.GetDeckSlotAtIndex(i);
					deckCardController.UpdateCharacter(characterModel, isLeader);
				}
			}
		}
				
		private AbstractCardController CreateCardController(int deckIndex)
		{
			AbstractCardController newCardController = _deckCardFactory.Create();
			// The deck index and slot index are joined with no separator, so deck 1, slot 2 gives
			// "deck_card_12".
			newCardController.name = "deck_card_" + DeckIndex + deckIndex;
			newCardController.AssetType = this.assetType;
			newCardController.AssetResolution = this.assetResolution;
			return newCardController;
		}
		
		/// <summary>
		/// A controller counts as free when its CharacterId is 0.
		/// </summary>
		private AbstractCardController GetAvailableController()
		{
			return GetControllerWithCharacterId(0);
		}

		/// <summary>
		/// Searches the list in order and skips null entries. It returns the first controller whose
		/// CharacterId matches, or null if none does.
		/// </summary>
		private AbstractCardController GetControllerWithCharacterId(long characterId)
		{
			for(int i = 0; i < deckCardControllers.Count; i++)
			{
				if (deckCardControllers[i] != null && (deckCardControllers[i] as DeckCardController).CharacterId == characterId)
				{
					return deckCardControllers[i];
				}
			}
			return null;
		}

		public void AddCharacter(ICharacter characterModelStats, int position)
		{
			if(characterModelStats == null)
			{
				return;
			}
			IGamerDeck deck = this.Deck;
			// Adding a character that is already in the deck is ignored. Only the deck model
			// changes here; the controller list is handled by AddController.
			if (!deck.HasCharacter(characterModelStats.Id))
			{
				deck.AddCharacter(characterModelStats.Id, position);
			}
		}

		public void SwapCharacter(ICharacter characterModelStats, int position)
		{
			if (characterModelStats == null)
			{
				return;
			}
			IGamerDeck deck = this.Deck;
			// Runs only when the character is already in the deck and the target slot is occupied.
			// The two controller entries are swapped along with the deck so the list stays aligned
			// with slots afterward.
			if (deck.HasCharacter(characterModelStats.Id) && deck.CharacterExistsAtIndex(position))
			{
				int index = deck.GetCharacterIndex(characterModelStats.Id);
				AbstractCardController temp = this.deckCardControllers[index];
				this.deckCardControllers[index] = this.deckCardControllers[position];
				this.deckCardControllers[position] = temp;
				deck.SwapCharacter(characterModelStats.Id, position);
			}
		}

		public void AddController(DeckCardController cardController)
		{
			if (cardController == null)
			{
				return;
			}
		
			IGamerDeck deck = this.Deck;
			// Finds the slot the character already holds in the deck. A result of -1 means the
			// character is not in the deck, and then only the view is refreshed, so AddCharacter
			// has to run first.
			int emptyIndex = deck.GetCharacterIndex(cardController.CharacterId);
			if (emptyIndex != -1)
			{
				AbstractCardController cachedCardController = GetAvailableController();
				bool isLeader = _deckService.IsCharacterLeaderWithDeck(cardController.CharacterId, this.Deck);
				// Counts open capacity as the null entries plus the slots past the end of the
				// list. For example, a deck of length 5 with a 3-entry list holding one null gives
				// 1 + 2 = 3.
				int nullControllersCount = deckCardControllers.Where(x => x == null).Count();
				nullControllersCount += this.Deck.DeckLength - deckCardControllers.Count();
				// The order of preference is: reuse a free controller by updating its character,
				// else fill a null entry at the character's slot, else append while capacity
				// remains.
				if (cachedCardController)
				{
					(cachedCardController as DeckCardController).UpdateCharacter(cardController.CharacterModel, isLeader);
				}
				else if (this.deckCardControllers[emptyIndex] == null)
				{
					this.deckCardControllers[emptyIndex] = cardController;
				}
				else if(nullControllersCount > 0)
				{
					this.deckCardControllers.Add(cardController);
				}
			}
			RefreshDeckView();
		}

		public void RemoveCharacter(ICharacter characterModelStats, int position)
		{
			if (characterModelStats == null)
			{
				return;
			}
			IGamerDeck deck = this.Deck;
			// Only the deck model changes here; RemoveController handles the matching controller.
			if (deck.HasCharacter(characterModelStats.Id))
			{
				deck.RemoveCharacter(characterModelStats.Id);
			}
		}
				
		public void RemoveController(ICharacter characterModelStats, bool destroyController)
		{
			if (characterModelStats == null)
			{
				return;
			}
			// Before the list is built there are no controllers to remove.
			if (this.listPopulated)
			{
				AbstractCardController controller = GetControllerWithCharacterId(characterModelStats.Id);
				int index = this.deckCardControllers.IndexOf(controller);
				if(index >= 0)
				{
					// The entry is set to null rather than removed so that later indices still
					// match their deck slots.
					this.deckCardControllers[index] = null;
				}
				// The view is refreshed only when the controller's game object is destroyed.
				if (destroyController && controller != null)
				{
					Destroy(controller.gameObject);
					RefreshDeckView();
				}
			
			}
		}

		private void PopulateScrollableArea()
		{
			// Controllers are built only once per population; ClearSlots clears the flag so the
			// list can be built again.
			if (this.listPopulated)
				return;
		
			//Create controllers
			IGamerDeck deck = this.Deck;
			int deckLength = deck.DeckLength;
			for (int i = 0; i < deckLength; i++)
			{
				long characterId = deck.GetCharacterAtIndex(i);
				// A character id of 0 marks an empty slot. That slot gets a null entry so list
				// indices keep matching slot indices.
				if (characterId != 0)
				{
					AbstractCardController cardController = CreateCardController(i);

					DeckCardController deckCardController = cardController as DeckCardController;
					deckCardController.GamerDeckSlot = this.Deck.GetDeckSlotAtIndex(i);

					this.deckCardControllers.Add(cardController as DeckCardController);
					bool isLeader = _deckService.IsCharacterLeaderWithDeck(characterId, this.Deck);
					ICharacter characterModel = GetCharacterModelById(characterId);
					DeckCardControllerModel deckCardControllerModel = null;

					// If the character profile is not found, the controller is initialized with a
					// null model.
					if (characterModel != null)
					{
						deckCardControllerModel = new DeckCardControllerModel(characterModel, i, isLeader, null, SelectCharacter);
					}

					cardController.Initialize(deckCardControllerModel);
				}
				else
				{
					this.deckCardControllers.Add(null);
				}
			}
			// Drag and tap handlers from logicController are attached only to non-null entries
			// that carry a CardDraggableController.
			this.deckView.SetupCards(this.deckCardControllers, this.deckCardControllers.Count);
			foreach (AbstractCardController cardController in this.deckCardControllers)
			{
				if (cardController != null)
				{
					CardDraggableController cardDraggableController = cardController.GetComponent<CardDraggableController>();
					if (cardDraggableController != null)
					{
						cardDraggableController.Initialize(null, this.logicController.OnBeginDrag, this.logicController.OnPointerUp, this.logicController.OnDrag, this.logicController.OnLongTap, this.logicController.OnShortTap, this.logicController.OnPointerDown);
					}
				}
			}
			this.listPopulated = true;
		}

		/// <summary>
		/// Returns an empty string when the deck has no leader (id 0), when the leader's profile is
		/// not found, or when its leader skill is not found.
		/// </summary>
		protected string GetLeaderSkillName()
		{
			string result = string.Empty;

            long leaderID = this.Deck.GetLeaderId ();

            if (leaderID == 0)
            {
                return result;
            }

            ICharacter character = GetCharacterModelById (leaderID);

            if (character == null)
            {
                return result;
            }

			ILeaderSkill leaderSkill = _characterService.GetLeaderSkillById (character.LeaderSkillId);

			if (leaderSkill != null) 
			{
				result = leaderSkill.Name;
			}

            return result;
		}

		private ICharacter GetCharacterModelById(long characterId)
		{
			return _characterService.GetCharacterProfileStatsById(characterId, false);
		}

		public void SelectCharacter(ICharacter clickedCharacter)
		{
		}

		public void ChangeDeckSize(int deckSize)
		{
			// Nothing happens if the size is unchanged or no listener is set. Otherwise the slots
			// are cleared before the listener runs, so the next Reload rebuilds the list for the
			// new size.
			if (this.Deck.DeckLength != deckSize && this.OnDeckSizeChanged != null)
			{
				ClearSlots();
				this.OnDeckSizeChanged(deckSize);
			}
		}

		/// <summary>
		/// This changes the view's deck size only; it does not clear slots or call
		/// OnDeckSizeChanged.
		/// </summary>
		public void AutoDeckChangeSize(int deckSize)
		{
			this.deckView.ChangeDeckSize(deckSize);
		}

		/// <summary>
		/// Unlike ClearDeck, the slots are not cleared at all when no auto-deck listener is set.
		/// </summary>
		public void AutoDeck()
		{
			//clear all deck card controllers
			if (this.OnAutoDeck != null)
			{
				ClearSlots();
				this.OnAutoDeck();
			}
		}

		public void ClearDeck()
		{
			ClearSlots();
			if (this.OnClearDeck != null)
			{
				this.OnClearDeck();
			}
		}

		/// <summary>
		/// Clears both the view's slots and the controller list, and resets listPopulated so the
		/// next Reload calls PopulateScrollableArea.
		/// </summary>
		public void ClearSlots()
		{
			this.deckView.ClearSlots();
			this.deckCardControllers.Clear();
			this.listPopulated = false;
		}

	}
}
