/*
 * Slides a deck-balance panel in and out with DOTween. On each show, it counts how many cards in
 * the current deck have each affinity and each card class, and passes both counts to bar views.
 * Show and Hide share the showing and tweening flags, which stop a move from starting while the
 * panel is already in that state or already moving toward it.
 */
using UnityEngine;
using Zenject;
using System;
using System.Collections.Generic;
using DG.Tweening;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Views.Utils;
using BridaFen.Pulse.Presentation;

namespace BridaFen.Pulse.App.Controllers.DeckControllers
{
    public class DeckBalanceController : MonoBehaviour
    {
        [Inject]

        IDeckService _deckService;
        [Inject]
        ICharacterService _characterService;

        /// <summary>
        /// Show adds this offset to the content's local Y and Hide subtracts it, so each move is
        /// relative to wherever the content sits when it starts.
        /// </summary>
        [SerializeField]
        float yMovement = 0;

        [SerializeField]
        RectTransform content;

        [SerializeField]
        PercentageScaledBars affinityBars;
        [SerializeField]
        PercentageScaledBars classBars;



        /// <summary>
        /// showing flips only when a tween finishes, and tweening is true while one runs; the pair
        /// tells Show and Hide which state the panel is in.
        /// </summary>
        bool showing = false;
        bool tweening = false;

        [SerializeField]
        float tweenDuration = 0.2f;


        public void Show()
        {
            // Show goes ahead only when the flags are equal. For example, hidden and idle (false,
            // false) proceeds, while shown and idle (true, false) or mid-show (false, true)
            // returns.
            if (showing != tweening)
            {
                return;
            }
            tweening = true;

            // Counts are recomputed before the panel slides in, so they match the deck as it is
            // each time the panel opens.
            CalculateValues();

            content.DOLocalMoveY(content.localPosition.y + yMovement, tweenDuration).OnComplete(delegate
            {
                showing = true;
                tweening = false;
            });
        }

        public void Hide()
        {
            // Hide goes ahead only when the flags differ. For example, shown and idle (true,
            // false) proceeds, while hidden and idle (false, false) returns.
            if (showing == tweening)
            {
                return;
            }
            tweening = true;
            content.DOLocalMoveY(content.localPosition.y - yMovement, tweenDuration).OnComplete(delegate
            {
                showing = false;
                tweening = false;
            });
        }

        public void CalculateValues()
        {
            // Counts come from the deck at the service's current index; each list position matches
            // an enum position.
            IGamerDeck currentDeck = _deckService.GamerDecks[_deckService.GetCurrentDeckIndex()];

            // Get Arrays
            string[] affinities = Enum.GetNames(typeof(CharacterConstants.Affinity));
            string[] classes = Enum.GetNames(typeof(CharacterConstants.CardClass));

            // Initialize Lists
            List<float> sameAffinitiesCardsCount = new List<float>(affinities.Length - 1);



            // Capacity equals the size requested in the constructor, so this adds one zero per
            // slot. The indexed increments below depend on these entries already existing.
            for (int i = 0; i < sameAffinitiesCardsCount.Capacity; i++)
            {
                sameAffinitiesCardsCount.Add(0);
            }

            List<float> sameClassesCardsCount = new List<float>(classes.Length - 1);

            for (int i = 0; i < sameClassesCardsCount.Capacity; i++)
            {
                sameClassesCardsCount.Add(0);
            }


            // Go through deck
            foreach (IGamerDeckSlot slot in currentDeck.Slots.Values)
            {
                // Empty deck slots may be stored as null and are skipped.
                if (null == slot)
                {
                    continue;
                }

                ICharacter tmpCharacter = _characterService.GetCharacterById(slot.CharId);

                // The affinity value is used directly as the list index; negative values and
                // unknown characters are not counted.
                if (tmpCharacter != null && tmpCharacter.Affinity >= 0)
                {
                    sameAffinitiesCardsCount[tmpCharacter.Affinity] = sameAffinitiesCardsCount[tmpCharacter.Affinity] + 1;

                }

                // The class value is shifted down by one, so CardClass 3 counts into slot 2;
                // values of 0 or below are not counted.
                if (tmpCharacter != null && tmpCharacter.CardClass > 0)
                {

                    sameClassesCardsCount[(tmpCharacter.CardClass - 1)] = sameClassesCardsCount[(tmpCharacter.CardClass - 1)] + 1;
                }
            }

            // Both bar views receive the raw counts, not percentages.
            affinityBars.Init(sameAffinitiesCardsCount);
            classBars.Init(sameClassesCardsCount);
        }
    }
}
