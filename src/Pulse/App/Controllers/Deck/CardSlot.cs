/*
 * Represents one numbered deck slot on screen and forwards what happens to it to callbacks
 * supplied by its owner. It is set up through one of two Initialize overloads: the first stores
 * trigger and add, remove and swap callbacks for an AbstractCardController parented into the slot,
 * the second stores a drop callback and fills the embedded DeckListCardController from a
 * character. Every callback receives the slot index, so one handler can serve many slots, and each
 * call is null-checked, so a slot set up by one overload ignores events meant for the other.
 */
using System;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class CardSlot : MonoBehaviour
    {
        [SerializeField]
        private RectTransform cardSlot;

        [SerializeField]
        private DeckListCardController cardComponent;

        [SerializeField] private ExtendedTextController levelLabel;

        /// <summary>
        /// Character currently shown by the deck-list card; OnCardDropped compares its Id with a
        /// dropped card's character.
        /// </summary>
        private ICharacterProfileStats character;
        private int slotIndex;

        private DragGeneralController dragManager;
        private Action<ICharacterProfileStats, int> onCharacterDropped;
        private Action onCardSlotClicked;

        /// <summary>
        /// Card held by the slot at runtime; Initialize, SetCard, RemoveCardFromSlot and Reset
        /// change it.
        /// </summary>
        [NonSerialized]
        public AbstractCardController card;

        private Action<RectTransform> onCardSlotEnter;
        private Action<RectTransform> onCardSlotExit;
        private Action<DeckCardController, bool, int> onCardAdded;
        private Action<ICharacter, bool, int> onCardRemoved;
        private Action<DeckCardController, bool, int> onCardSwapped;

        /// <summary>
        /// The rect that cards in this slot are parented to.
        /// </summary>
        public RectTransform CardSlotTransform
        {
            get { return cardSlot; }
        }

        /// <summary>
        /// Set-up for slots holding a draggable AbstractCardController; the optional card becomes
        /// the held card without any callback firing.
        /// </summary>
        public void Initialize(int slotIndex, Action<RectTransform> onCardSlotEnter, Action<RectTransform> onCardSlotExit, Action<DeckCardController, bool, int> onCardAdded,
                               Action<ICharacter, bool, int> onCardRemoved, Action<DeckCardController, bool, int> onCardSwapped, Action onCardSlotClicked, AbstractCardController card = null)
        {
            this.slotIndex = slotIndex;
            this.onCardSlotEnter = onCardSlotEnter;
            this.onCardSlotExit = onCardSlotExit;
            this.onCardAdded = onCardAdded;
            this.onCardRemoved = onCardRemoved;
            this.onCardSwapped = onCardSwapped;
            this.onCardSlotClicked = onCardSlotClicked;
            this.card = card;
        }

        /// <summary>
        /// Holds the card and points its draggable back at this slot, without notifying.
        /// </summary>
        public void SetCard(AbstractCardController card)
        {
            this.card = card;
            // The draggable keeps a back-reference to this slot; RemoveCardFromSlot sets it back
            // to null.
            card.GetComponent<CardDraggableController>().slot = this;
        }

        public void AddCardToSlot(AbstractCardController card, bool notify)
        {
            SetCard(card);
            // The callback gets the card cast with as, which is null when the card is not a
            // DeckCardController; notify is passed through for the listener to act on.
            if (onCardAdded != null) onCardAdded(card as DeckCardController, notify, slotIndex);
        }

        public void SwapCardOnSlot(AbstractCardController card, bool notify)
        {
            SetCard(card);
            // Same steps as AddCardToSlot, but a separate callback lets the listener tell a swap
            // from an add.
            if (onCardSwapped != null) onCardSwapped(card as DeckCardController, notify, slotIndex);
        }

        public void RemoveCardFromSlot(bool notify)
        {
            // The reference is taken before card is nulled because the callback still needs the
            // removed card's CharacterModel after the slot is empty.
            var removedCard = card as DeckCardController;
            card = null;
            removedCard.GetComponent<CardDraggableController>().slot = null;
            if (onCardRemoved != null) onCardRemoved(removedCard.CharacterModel, notify, slotIndex);
        }

        /// <summary>
        /// Shows or hides the slot's own graphics; the cards parented into it keep theirs.
        /// </summary>
        public void SetGraphicActive(bool active)
        {
            // GetComponents looks only on this GameObject, not its children, so graphics of cards
            // parented into the slot are left as they are.
            foreach (var graphic in GetComponents<UnityEngine.UI.Graphic>())
            {
                graphic.enabled = active;
            }
        }

        /// <summary>
        /// Empties the slot, destroying the card it holds.
        /// </summary>
        public void Reset()
        {
            // Destroy is deferred by Unity until the end of the frame, so card is nulled right
            // away to stop further use.
            if (card != null)
            {
                Destroy(card.gameObject);
            }
            card = null;
            SetGraphicActive(false);
        }

        private void OnTriggerEnter2D(Collider2D other)
        {
            // Fires for whichever collider enters; the owner receives the slot rect, not the
            // collider.
            if (onCardSlotEnter != null) onCardSlotEnter(cardSlot);
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (onCardSlotExit != null) onCardSlotExit(cardSlot);
        }

        /// <summary>
        /// Set-up for the deck-list variant; dragManager is stored before SetupCharacter runs
        /// because that call hands it to the card's drag actor.
        /// </summary>
        public void Initialize(DragGeneralController dragManager, int slotIndex, Action<ICharacterProfileStats, int> onCharacterDropped, Action onCardSlotClicked, IClassBoost classBoost,
                               ICharacterProfileStats character = null, IGamerDeckSlot deckSlot = null)
        {
            this.slotIndex = slotIndex;
            this.onCharacterDropped = onCharacterDropped;
            this.onCardSlotClicked = onCardSlotClicked;
            this.dragManager = dragManager;

            SetupCharacter(character, deckSlot, classBoost);
        }

        public void SetupCharacter(ICharacterProfileStats character, IGamerDeckSlot deckSlot, IClassBoost classBoost)
        {
            this.character = character;
            // The card shows only when both character and deckSlot are non-null; otherwise the
            // card and the level label are hidden.
            if (character != null && deckSlot != null)
            {
                // Size is read from the card component's own rect, so the data matches the slot's
                // layout.
                var characterScrollData = new CharacterScrollData
                {
                    Character = character,
                    ItemType = "Card",
                    Size = cardComponent.gameObject.GetComponent<RectTransform>().rect.size,
                    ClassBoost = classBoost,
                };

                cardComponent.GamerDeckSlot = deckSlot;
                cardComponent.gameObject.SetActive(true);
                cardComponent.SetData(characterScrollData);
                // Uses the stored dragManager, which is still null if SetupCharacter runs before
                // the second Initialize overload.
                cardComponent.DragActor.Initialize(dragManager);
                if (levelLabel != null)
                {
                    levelLabel.gameObject.SetActive(true);
                    // Below max level the level-value key gets the level as its argument, e.g.
                    // level 7 gives "7"; at max level a key with no argument is used.
                    if (!character.IsMaxLevel)
                    {
                        levelLabel._arguments = new []{character.Level.ToString()};
                        levelLabel.LocalizationKey = "loc_ui_level_value";
                    }
                    else
                    {
                        levelLabel.LocalizationKey = "loc_ui_level_max";
                    }
                }

            }
            else
            {
                cardComponent.gameObject.SetActive(false);
                HidePowerLevel();
            }
        }

        public void OnCardHoverEnter(DeckListCardController hoveringCard)
        {
            // Dims this slot's card while another card is hovered; the hovered card itself stays
            // opaque.
            if (cardComponent != null && cardComponent != hoveringCard)
            {
                cardComponent.ShowOpacity(true);
            }
        }

        public void OnCardHoverExit(DeckListCardController hoveringCard)
        {
            // Restores opacity no matter which card was hovered.
            if (cardComponent != null)
            {
                cardComponent.ShowOpacity(false);
            }
        }

        public void OnClick()
        {
            if (onCardSlotClicked != null) onCardSlotClicked();
        }

        public void OnCardDropped(DeckListCardController cardDropped)
        {
            var droppedCardCharacter = cardDropped.CharacterCellData.Character;
            if (onCharacterDropped != null)
            {
                // An empty slot accepts any character; dropping a character with the same Id as
                // the one held is ignored.
                if (character == null || droppedCardCharacter.Id != character.Id)
                {
                    onCharacterDropped(cardDropped.CharacterCellData.Character, slotIndex);
                }
            }
        }

        /// <summary>
        /// Hides only the level label; the card component is left as it is.
        /// </summary>
        public void HidePowerLevel()
        {
            if (levelLabel != null)
            {
                levelLabel.gameObject.SetActive(false);
            }
        }

        public void Clear()
        {
            cardComponent.Clear();
        }
    }
}
