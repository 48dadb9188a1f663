/*
 * Shows and edits the player's current deck by keeping an IGamerDeck from the deck service in step
 * with a DeckView and a skill-prep button. Initialize must run first: it loads the decks, reads
 * the power divisor, builds per-slot character and slot lists and hands the view the callbacks it
 * calls back into. Edits from drags, the auto drop-downs, clear and reset all change the deck
 * through the service or GamerDeck, then call ReloadView to rebuild the same lists. Most edits
 * then raise the public Action events so the owner can react.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Localizaton;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.TutorialModule.Services;
using BridaFen.Pulse.App.Controllers.MainMenu;
using BridaFen.Pulse.Domain.KeyValueModule.Services;
using BridaFen.Pulse.Presentation.Views.Deck;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Controllers.Deck
{
    public class DeckController : MonoBehaviour
    {
        /// <summary>
        /// The events start as empty delegates so they are non-null, but they are public fields and
        /// can be reassigned, which is why the callers still check for null.
        /// </summary>
        public Action OnCardSlotClicked = delegate { };
        public Action OnAutoDeckClicked = delegate { };
        public Action OnAutoFillClicked = delegate { };
        public Action OnClearDeckClicked = delegate { };
        public Action OnDeckChanged = delegate { };

        [Inject]
        private IDeckService _deckService;
        [Inject]
        private ICharacterService _characterService;
        [Inject]
        private IFooterController _footerController;
        [Inject]
        private IHeaderController _headerController;
        [Inject]
        private IKeyValueService _keyValueService;
        [Inject]
        private ITutorialService _tutorialService;

        [SerializeField]
        private DeckView deckView;
        [SerializeField]
        private ButtonWithNotification skillPrepButton;
        [SerializeField]
        private EmptyAreaDragTarget emptyAreaDragTarget;

        private IClassBoost classBoost;
        private bool showFooter;

        /// <summary>
        /// Looked up on every access from the service's deck list at the current index, so it
        /// always reflects the deck currently selected; it is null only while the service has not
        /// been injected.
        /// </summary>
        public IGamerDeck GamerDeck
        {
            get
            {
                if (_deckService != null)
                {
                    return _deckService.GamerDecks[(_deckService.GetCurrentDeckIndex())];
                }

                return null;
            }
        }

        public bool IsEditing { get; private set; }

        /// <summary>
        /// showFooter is kept for LeaveEditDeckMode, and classBoost is reused for every character
        /// stats lookup made later.
        /// </summary>
        public void Initialize(DragGeneralController dragManager, bool showFooter, IClassBoost classBoost)
        {
            this.showFooter = showFooter;
            this.classBoost = classBoost;
            if (_deckService != null)
            {
                // Decks are built from the gamer first so that GamerDeck and the current index
                // below read the loaded data.
                _deckService.SetupDecksFromGamer();
                float denom = _keyValueService.GetFloatValue(DeckConstants.KEY_FOR_DECK_POWER_DENOM);
                // A missing or non-positive divisor falls back to 1, so the view's power sum
                // (TotalStats divided by this value) never divides by zero or flips sign.
                if (denom <= 0f)
                {
                    denom = 1f;
                }
                int index = _deckService.GetCurrentDeckIndex();
                // The view receives this as its return-button flag, so the button appears only
                // when no footer is shown.
                bool showEditBtn = !showFooter;
                List<ICharacterProfileStats> characters = new List<ICharacterProfileStats>();
                List<IGamerDeckSlot> slots = new List<IGamerDeckSlot>();
                // Builds two parallel lists, one entry per slot: an empty slot yields null in
                // both, so index i always means slot i in the view.
                for (int i = 0; i < GamerDeck.DeckLength; i++)
                {
                    var slot = GamerDeck.GetDeckSlotAtIndex(i);
                    if (slot != null)
                    {
                        characters.Add(_characterService.GetCharacterProfileStatsById(slot.CharId, false,false,classBoost));
                    }
                    else
                    {
                        characters.Add(null);
                    }
                    slots.Add(slot);
                }
                bool tutorialRunning = _tutorialService.IsRunningTutorial;
                deckView.Initialize(dragManager, characters, slots, OnCardSlotClicked, CardAddedToSlot, showEditBtn, index, denom, AutoDeckButtonClicked, AutoFillButtonClicked,
                tutorialRunning, classBoost);
            }
            // The skill-prep button is usable only on a full deck, and its badge is re-evaluated
            // through the condition delegate rather than a stored value.
            skillPrepButton.interactable = GamerDeck.IsFull;
            skillPrepButton.badgeCondition = SkillPrepBadgeCondition;
            skillPrepButton.Refresh();

            // Releasing a card over the empty area is routed to OnEmptyDragTargetRelease.
            emptyAreaDragTarget.OnActorReleaseCallback += OnEmptyDragTargetRelease;
        }

        public void InitializeEditDeckMode()
        {
            deckView.InitializeEditDeckMode();

            // Edit mode takes the whole screen by hiding header and footer; LeaveEditDeckMode
            // restores the footer to the showFooter value given to Initialize.
            _footerController.Display = false;
            _headerController.Display = false;
            IsEditing = true;
        }

        public void LeaveEditDeckMode()
        {
            deckView.LeaveEditDeckMode();

            _footerController.Display = showFooter;
            _headerController.Display = true;
            IsEditing = false;
        }

        public void ShowAutoClearButtons(bool show)
        {
            deckView.ShowAutoClearButtons(show);
        }

        /// <summary>
        /// The drop-down passes its displayed string, which is mapped to a service key through
        /// AutoDeckOptionLocalization; a string missing from that dictionary throws
        /// KeyNotFoundException before the deck is touched.
        /// </summary>
        public void AutoDeckButtonClicked(string dropDownKey)
        {
            var key = DeckConstants.AutoDeckOptionLocalization[dropDownKey];
            _deckService.AutoDeck(key,classBoost);
            ReloadView();

            if (OnAutoDeckClicked != null)
            {
                OnAutoDeckClicked();
            }
        }

        /// <summary>
        /// Same mapping as AutoDeckButtonClicked, but it asks the service to fill the deck instead
        /// of rebuilding it.
        /// </summary>
        public void AutoFillButtonClicked(string dropDownKey)
        {
            var key = DeckConstants.AutoDeckOptionLocalization[dropDownKey];
            _deckService.FillDeck(key, classBoost);
            ReloadView();

            if (OnAutoFillClicked != null)
            {
                OnAutoFillClicked();
            }
        }

        public void ClearDeckClicked()
        {
            _deckService.ClearDeck();
            ReloadView();

            if (OnClearDeckClicked != null)
            {
                OnClearDeckClicked();
            }
        }

        public void ResetDeckController()
        {
            _deckService.ResetCurrentDeck();
            ReloadView();
        }

        /// <summary>
        /// Rebuilds the per-slot lists exactly as Initialize does, then refreshes the accept button
        /// and skill-prep button from IsFull, so it must follow any change to GamerDeck.
        /// </summary>
        public void ReloadView()
        {
            List<ICharacterProfileStats> characters = new List<ICharacterProfileStats>();
            List<IGamerDeckSlot> slots = new List<IGamerDeckSlot>();
            for (int i = 0; i < GamerDeck.DeckLength; i++)
            {
                var slot = GamerDeck.GetDeckSlotAtIndex(i);
                if (slot != null)
                {
                    characters.Add(_characterService.GetCharacterProfileStatsById(slot.CharId, false, false, classBoost));
                }
                else
                {
                    characters.Add(null);
                }

                slots.Add(slot);
            }

            deckView.SetupCharacters(characters, slots,classBoost);
            deckView.UpdateAcceptButtonStatus(GamerDeck.IsFull);

            skillPrepButton.interactable = GamerDeck.IsFull;
            skillPrepButton.Refresh();
        }

        public void SaveDeck(Action onSaveDeckSuccess, Action<IErrors> onSaveDeckError)
        {
            _deckService.SaveDecks(onSaveDeckSuccess, onSaveDeckError);
        }

        /// <summary>
        /// A non-zero id from GetCharacterAtIndex means the target slot is occupied, and an index
        /// of -1 means the character is not yet in the deck. When both are true the two cards swap
        /// places and no OnDeckChanged is raised.
        /// </summary>
        public void CardAddedToSlot(ICharacterProfileStats character, int slotIndex)
        {
            var requestedSlotPosCharId = GamerDeck.GetCharacterAtIndex(slotIndex);
            var oldSlotIndex = GamerDeck.GetCharacterIndex(character.Id);

            if (oldSlotIndex != -1 && requestedSlotPosCharId != 0)
            {
                GamerDeck.SwapCharacter(character.Id, slotIndex);
                ReloadView();
            }
            else
            {
                // In this branch at most one condition holds. A card from outside the deck gives
                // true, as does a drop onto an occupied slot. Moving a deck card to an empty slot
                // gives false: for example, character 42 at slot 1 dropped on empty slot 3 is
                // removed, re-added at 3 and reloaded without the event.
                var deckChanged = oldSlotIndex == -1 || requestedSlotPosCharId != 0;
                if (oldSlotIndex != -1) // Exist in deck
                {
                    GamerDeck.RemoveCharacter(character.Id);
                }

                if (requestedSlotPosCharId != 0) // Slot not empty
                {
                    GamerDeck.RemoveCharacter(requestedSlotPosCharId);
                }

                GamerDeck.AddCharacter(character.Id, slotIndex);
                ReloadView();

                if (OnDeckChanged != null && deckChanged)
                {
                    OnDeckChanged();
                }
            }
        }

        /// <summary>
        /// OnDeckChanged is raised even when the character was not in the deck.
        /// </summary>
        public void RemoveCard(ICharacterProfileStats character)
        {
            var characterIndex = GamerDeck.GetCharacterIndex(character.Id);
            if (characterIndex != -1)
            {
                GamerDeck.RemoveCharacter(character.Id);
            }

            ReloadView();
            if (OnDeckChanged != null)
            {
                OnDeckChanged();
            }
        }

        /// <summary>
        /// Subtracts each filled slot's spent points from the service maximum. With a maximum of 10
        /// and slots holding 3 and 4 points, 3 remain, so the badge shows if the deck is full; it
        /// hides once exactly all points are spent.
        /// </summary>
        private bool SkillPrepBadgeCondition()
        {
            var maxSkillPoints = _deckService.GetMaxSkillPoints();
            for (int i = 0; i < GamerDeck.DeckLength; i++)
            {
                var slot = GamerDeck.GetDeckSlotAtIndex(i);
                if (slot != null)
                {
                    maxSkillPoints -= slot.SkillPoints;
                }
            }

            return maxSkillPoints != 0 &&
                   GamerDeck.IsFull;
        }

        public void ShowRemoveArea(bool show)
        {
            deckView.ShowRemoveArea(show);
        }

        /// <summary>
        /// Only cards taken from the deck have a GamerDeckSlot; for those the power level of their
        /// slot is hidden while dragging. An index of -1 is ignored by the view's range check.
        /// </summary>
        public void OnDragStart(DragActor dragActor)
        {
            var target = dragActor.GetComponent<DeckListCardController>();
            if (target != null && target.GamerDeckSlot != null)
            {
                var index = GamerDeck.GetCharacterIndex(target.CharacterCellData.Character.Id);
                deckView.HidePowerLevelOfSlot(index);
            }
            deckView.ChangeEditDeckState(true);
        }

        public void OnDragEnded()
        {
            deckView.ChangeEditDeckState(false);
        }

        public void Clear()
        {
            deckView.Clear();
        }

        /// <summary>
        /// OnDeckChanged is raised only when the released character is not in the current deck; a
        /// card already in the deck changes nothing here.
        /// </summary>
        public void OnEmptyDragTargetRelease(DeckListCardController dragActor)
        {
            var character = dragActor.CharacterCellData.Character;
            if (character != null)
            {
                bool isInDeck = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()].HasCharacter(character.Id);
                if (!isInDeck)
                {
                    OnDeckChanged();
                }
            }
        }
    }
}
