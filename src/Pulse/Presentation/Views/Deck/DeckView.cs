/*
 * Draws the deck screen: one CardSlot per deck position, a total power number, the auto-deck and
 * auto-fill drop-downs, and the edit-mode buttons. DeckController calls Initialize once with
 * parallel per-slot lists and callbacks, then SetupCharacters after each change. Both recompute
 * the power sum and the deck-full state the same way. Drop-down picks are passed back as their
 * displayed strings.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.App.Controllers.Deck;
using BridaFen.Pulse.App.Controllers.Dialogs;
using BridaFen.Pulse.App.Controllers.Energy;
using BridaFen.Pulse.App.DragAndDropFramework;
using BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Controllers;
using BridaFen.Pulse.App.DragAndDropFramework.Targets.Views;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Deck
{
    public class DeckView : MonoBehaviour
    {
        [SerializeField]
        private List<CardSlot> cardSlots;
        [SerializeField]
        private GameObject editDeckButton;
        [SerializeField]
        private GameObject skillPrepButton;
        [SerializeField]
        private GameObject tabCover;
        [SerializeField]
        private GameObject returnButton;
        [SerializeField]
        private GameObject acceptCancelGroup;
        [SerializeField]
        private DropDownController autoDeckButton;
        [SerializeField]
        private DropDownController autoFillButton;
        [SerializeField]
        private GameObject clearDeckButton;
        [SerializeField]
        private GameObject particlesCamera;
        [SerializeField]
        private DeckTabController tabController;
        [SerializeField]
        private RemoveAreaDragTargetView removeAreaView;
        [SerializeField]
        private NumberTextController deckPowerLevel;
        [SerializeField]
        private Button acceptButton;
        [SerializeField]
        private OnOffState editYourDeckState;

        private bool showReturnButton;
        /// <summary>
        /// Divisor for each character's TotalStats in the power sum; Initialize overwrites it, and
        /// SetupCharacters reuses it.
        /// </summary>
        private float playerPowerDenom = 1f;
        private Action<string> onAutoDeckItemSelected;
        private Action<string> onAutoFillItemSelected;

        private bool editingDeck;

        /// <summary>
        /// deckCharacters and deckSlots must be the same length, and cardSlots at least as long,
        /// because all three are indexed together.
        /// </summary>
        public void Initialize(DragGeneralController dragManager, List<ICharacterProfileStats> deckCharacters,
            List<IGamerDeckSlot> deckSlots, Action onCardSlotClicked, Action<ICharacterProfileStats, int> onCharacterDropped,
            bool showReturnButton, int deckIndex, float playerPowerDenom,
            Action<string> onAutoDeckItemSelected, Action<string> onAutoFillItemSelected,bool isInTutorial, IClassBoost classBoosts)
        {
            this.playerPowerDenom = playerPowerDenom;
            this.showReturnButton = showReturnButton;
            this.onAutoDeckItemSelected = onAutoDeckItemSelected;
            this.onAutoFillItemSelected = onAutoFillItemSelected;
            autoDeckButton.blockFocusLost = isInTutorial;

            var filledDeck = true;
            float playerPower = 0;

            // Power is the sum of TotalStats divided by the divisor; stats of 1200 and 800 with a
            // divisor of 100 give 12 + 8 = 20. Any null entry marks the deck as not full.
            for (int i = 0; i < deckCharacters.Count; i++)
            {
                cardSlots[i].Initialize(dragManager,i,onCharacterDropped,
                    onCardSlotClicked,classBoosts, deckCharacters[i], deckSlots[i]);
                
                if (deckCharacters[i] != null)
                {
                    playerPower += (deckCharacters[i].TotalStats / playerPowerDenom);
                }
                else
                {
                    filledDeck = false;
                }
            }

            // An index outside the tab range is ignored by DeckTabController, leaving the previous
            // tab selected.
            tabController.SelectedIndex = deckIndex;

            UpdatePowerLevel(playerPower);
            UpdateAutoFillStatus(filledDeck);

            // Both drop-downs list the keys of AutoDeckOptionLocalization, and DeckController
            // looks the chosen string up in that same dictionary.
            List<string> keys = new List<string>(DeckConstants.AutoDeckOptionLocalization.Keys);
            autoDeckButton.Initialize(keys.CastToList<object, string>(), -1, OnAutoDeckItemSelected, null);
            autoFillButton.Initialize(keys.CastToList<object, string>(), -1, OnAutoFillItemSelected, null);

            var noneOption = autoDeckButton.GetCellGameObject(0);
            if (noneOption != null)
            {
                // GetOrAddComponent reuses an existing tag, so calling Initialize again does not
                // stack components on the first option.
                var noneTag = noneOption.GetOrAddComponent<ReferenceTag>();
                noneTag.Tag = "deck_auto_select_any";
            }
        }

        /// <summary>
        /// Hides the normal deck controls and shows the tab cover and accept/cancel group;
        /// LeaveEditDeckMode reverses this and shows the return button only if Initialize asked for
        /// it.
        /// </summary>
        public void InitializeEditDeckMode()
        {
            editDeckButton.SetActive(false);
            skillPrepButton.SetActive(false);
            returnButton.SetActive(false);

            particlesCamera.SetActive(false);

            tabCover.SetActive(true);
            acceptCancelGroup.SetActive(true);

            editingDeck = true;
        }

        public void LeaveEditDeckMode()
        {
            editDeckButton.SetActive(true);
            skillPrepButton.SetActive(true);

            particlesCamera.SetActive(true);

            tabCover.SetActive(false);
            acceptCancelGroup.SetActive(false);

            returnButton.SetActive(showReturnButton);

            editingDeck = false;
        }

        /// <summary>
        /// Only one drop-down is visible at a time: auto-fill while editing, auto-deck otherwise.
        /// The clear button follows the show flag in both modes.
        /// </summary>
        public void ShowAutoClearButtons(bool show)
        {
            if (editingDeck)
            {
                autoFillButton.gameObject.SetActive(show);
                autoDeckButton.gameObject.SetActive(false);
            }
            else
            {
                autoDeckButton.gameObject.SetActive(show);
                autoFillButton.gameObject.SetActive(false);
            }

            clearDeckButton.SetActive(show);
        }

        /// <summary>
        /// Same per-slot loop as Initialize but it only refreshes the cards, so the divisor from
        /// Initialize still applies.
        /// </summary>
        public void SetupCharacters(List<ICharacterProfileStats> deckCharacters, List<IGamerDeckSlot> deckSlots,IClassBoost classBoost)
        {
            var filledDeck = true;
            float playerPower = 0;
            for (int i = 0; i < deckCharacters.Count; i++)
            {
                cardSlots[i].SetupCharacter(deckCharacters[i],deckSlots[i],classBoost);
                
                if (deckCharacters[i] != null)
                {
                    playerPower += deckCharacters[i].TotalStats / playerPowerDenom;
                }
                else
                {
                    filledDeck = false;
                }
            }

            UpdatePowerLevel(playerPower);
            UpdateAutoFillStatus(filledDeck);
        }

        /// <summary>
        /// Auto-fill stays usable only while at least one slot is empty.
        /// </summary>
        public void UpdateAutoFillStatus(bool isDeckFull)
        {
            var button = autoFillButton.GetComponent<Button>();
            button.interactable = !isDeckFull;
        }

        /// <summary>
        /// The summed power is rounded to the nearest whole number for display.
        /// </summary>
        public void UpdatePowerLevel(float characters)
        {
            deckPowerLevel.Value = Mathf.RoundToInt(characters);
        }

        public void ShowRemoveArea(bool show)
        {
            removeAreaView.ShowFeedback(show);
        }

        public void ChangeEditDeckState(bool isOn)
        {
            editYourDeckState.On = isOn;
        }

        public void UpdateAcceptButtonStatus(bool interactable)
        {
            if (acceptButton != null)
            {
                acceptButton.interactable = interactable;
            }
        }

        /// <summary>
        /// Indices outside the slot list, such as -1 for a card not in the deck, are ignored.
        /// </summary>
        public void HidePowerLevelOfSlot(int slotIndex)
        {
            if (slotIndex >= 0 && slotIndex < cardSlots.Count)
            {
                cardSlots[slotIndex].HidePowerLevel();
            }
        }

        public void Clear()
        {
            for (int i = 0; i < cardSlots.Count; i++)
            {
                cardSlots[i].Clear();
            }
        }

        /// <summary>
        /// The cell is cast to DropDownStringCell and its Content string is passed on; the index is
        /// not used.
        /// </summary>
        private void OnAutoFillItemSelected(int index, object cell)
        {
            var stringCell = cell as DropDownStringCell;
            if (onAutoFillItemSelected != null)
            {
                onAutoFillItemSelected(stringCell.Content);
            }
        }

        private void OnAutoDeckItemSelected(int index, object cell)
        {
            var stringCell = cell as DropDownStringCell;
            if (onAutoDeckItemSelected != null)
            {
                onAutoDeckItemSelected(stringCell.Content);
            }
        }
    }
}
