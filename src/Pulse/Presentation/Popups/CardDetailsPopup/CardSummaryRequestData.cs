/*
 * Describes which cards a details popup shows: the list of character stats, the index of the card
 * to open on, per-card skill levels, and close and load callbacks.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Presentation.Popups.CardDetailsPopup
{
    public class CardSummaryRequestData
    {
        public List<ICharacterProfileStats> characterToShow;
        public List<int> skillLevel;
        public int indexOfCard;

        public Action OnClose;
        public Action OnLoadComplete;

        /// <summary>
        /// Leaves every field empty or zero, with no callbacks.
        /// </summary>
        public CardSummaryRequestData()
        {
            OnLoadComplete = null;
            skillLevel = null;
            characterToShow = null;
            indexOfCard = 0;
        }

        public CardSummaryRequestData(List<ICharacterProfileStats> characterToShow, int indexOfCard, List<int> skillLevel, Action onLoadComplete)
        {
            this.characterToShow = characterToShow;
            this.indexOfCard = indexOfCard;
            OnLoadComplete = onLoadComplete;

            this.skillLevel = skillLevel;
            // Each entry of -1 is replaced with the matching character's ActiveSkillLevel, written
            // into the caller's own list because it is stored by reference. For example, [-1, 2]
            // with a first character at skill level 3 becomes [3, 2]. A null list is kept as null.
            for (int i = 0; skillLevel != null && i < skillLevel.Count; i++)
            {
                this.skillLevel[i] = skillLevel[i] == -1 ? characterToShow[i].ActiveSkillLevel : skillLevel[i];
            }
        }
    }
}
