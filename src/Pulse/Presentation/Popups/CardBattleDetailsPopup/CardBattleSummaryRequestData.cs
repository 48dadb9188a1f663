/*
 * Extends the card summary request with the battle's units and an optional class boost. The base
 * constructor stores the cards, the index and the load callback, and resolves skill levels.
 * battleClassBoost stays null unless a caller passes one.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Popups.CardDetailsPopup;
using System;
using System.Collections.Generic;


namespace BridaFen.Pulse.Presentation.Popups.CardBattleDetailsPopup
{
    public class CardBattleSummaryRequestData : CardSummaryRequestData
    {
        public List<IBattleUnit> battleUnits;

        public IClassBoost battleClassBoost;

        public CardBattleSummaryRequestData(List<IBattleUnit> battleUnits, List<ICharacterProfileStats>  characterToShow, int indexOfCard, List<int> skillLevel, Action onLoadComplete, IClassBoost battleClassBoost = null) : base(characterToShow, indexOfCard, skillLevel, onLoadComplete)
        {
            this.battleUnits = battleUnits;
            this.battleClassBoost = battleClassBoost;
        } 
    }
}
