/*
 * Deck contract for one team, named by DeckTeam: coroutine setup of the deck, hand units and pile,
 * plus leader setup, pile visibility, drawing and adding cards, and character lookup by id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using DG.Tweening;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public interface IBattleDeckController
    {
        BattleConstants.Team DeckTeam { get; }
        
        /// <summary>
        /// reuseExistingHand defaults to false here and in InitializeHandUnits, so callers must
        /// pass true explicitly to keep a hand.
        /// </summary>
        IEnumerator InitializeDeck(IGamerBattleTeam team, bool reuseExistingHand = false);

        IEnumerator InitializeHandUnits(bool reuseExistingHand = false);

        void InitializeLeaders();

        IEnumerator InitializePile();

        void ShowPile();

        void HidePile();

        /// <summary>
        /// The callback defaults to null, so callers may omit it.
        /// </summary>
        void DrawCardFromPile(Action cb = null);

        void AddCardsToPile(int cardsCount, Action cb = null);

        ICharacter GetCharacterById(long id);
    }
}
