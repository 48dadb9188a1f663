/*
 * Shows one kind of highlight over a card at a time: deck membership indicators, or an attribute
 * highlight built from either profile stats or a character. Every Show method first calls Hide,
 * which turns off both panels and the background. It then enables the background only if the
 * requested panel exists and has something to show, so switching modes never leaves two panels up.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardInfoHighlightView : MonoBehaviour
    {
        [SerializeField]
        private Image background;

        [SerializeField]
        private InDeckIndicatorController inDeckIndicatorController;

        [SerializeField]
        private CardAttributeHighlightView cardAttributeHighlightView;

        public void ShowDeckIndicators(List<int> deckIndexes)
        {
            Hide();
            // When the controller is missing or the list is null or empty, nothing is shown,
            // background included.
            if (inDeckIndicatorController != null && deckIndexes != null && deckIndexes.Count > 0)
            {
                background.enabled = true;
                inDeckIndicatorController.gameObject.SetActive(value: true);
                inDeckIndicatorController.SetDecks(deckIndexes);
            }
        }

        public void ShowAttributeHighlightForCharacterProfileStats(string statType, ICharacterProfileStats character)
        {
            Hide();
            if (cardAttributeHighlightView != null)
            {
                background.enabled = true;
                cardAttributeHighlightView.gameObject.SetActive(value: true);
                cardAttributeHighlightView.InitializeCharacterProfileStats(statType, character);
            }
        }

        public void ShowAttributeHighlightForCharacter(string statType, ICharacter character)
        {
            Hide();
            if (cardAttributeHighlightView != null)
            {
                background.enabled = true;
                cardAttributeHighlightView.gameObject.SetActive(value: true);
                cardAttributeHighlightView.InitializeCharacter(statType, character);
            }
        }

        /// <summary>
        /// Hide is the reset step for every Show method, and it can also be called on its own to
        /// clear the card.
        /// </summary>
        public void Hide()
        {
            if (inDeckIndicatorController != null)
            {
                inDeckIndicatorController.gameObject.SetActive(value: false);
            }
            if (cardAttributeHighlightView != null)
            {
                cardAttributeHighlightView.gameObject.SetActive(value: false);
            }
            background.enabled = false;
        }
    }
}
