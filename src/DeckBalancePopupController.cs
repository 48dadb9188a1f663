/*
 * Counts the cards in the requested deck by affinity and by card class and passes both count lists
 * to DeckBalancePopupView. Initialize stores the deck from the request data and then calls
 * CalculateValues, which looks up each slot's character through the character service.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Presentation.Popups.DeckBalance;
using UnityEngine;
using Zenject;

public class DeckBalancePopupController : BaseModelPopupController<DeckBalancePopupModel, DeckBalancePopupRequestData>
{

    [Inject] ICharacterService _characterService;

    [SerializeField] DeckBalancePopupView popupView;

    IGamerDeck currentDeck;

    public override void Initialize()
    {
        base.Initialize();
        this.currentDeck = _modelData.gamerDeck;
        CalculateValues();
    }

    public void CalculateValues()
    {
        var affinities = Enum.GetNames(typeof(CharacterConstants.Affinity));

        // The list gets one zero counter per Affinity enum name, minus one; for example, 5 names
        // give 4 counters. The loop runs to Capacity because the list starts with Count 0.
        var affinitiesDict = new List<float>(affinities.Length - 1);

        for (int i = 0; i < affinitiesDict.Capacity; i++)
        {
            affinitiesDict.Add(0);
        }

        affinities = Enum.GetNames(typeof(CharacterConstants.CardClass));

        // This builds the card class counters the same way, with one fewer than the number of
        // CardClass names.
        var cardClassesDict = new List<float>(affinities.Length - 1);

        for (int i = 0; i < cardClassesDict.Capacity; i++)
        {
            cardClassesDict.Add(0);
        }

        foreach (var deckSlot in currentDeck.Slots.Values)
        {
            // Empty slots are skipped and add to no counter.
            if (deckSlot == null)
                continue;

            var character = _characterService.GetCharacterById(deckSlot.CharId);
            if (character != null && character.Affinity >= 0)
            {
                // Affinity is used directly as a 0-based index.
                affinitiesDict[character.Affinity]++;
            }

            if (character != null && character.CardClass > 0)
               cardClassesDict[character.CardClass-1]++;
        }

        popupView.Initialize(affinitiesDict, cardClassesDict);
    }
}
