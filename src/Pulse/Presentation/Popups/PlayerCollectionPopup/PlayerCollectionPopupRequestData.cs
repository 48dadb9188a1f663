/*
 * Carries a list of character profile stats, a click callback, a flag for whether a card click
 * closes the popup, and a caller string. The constructor always overwrites the field defaults of
 * true and string.Empty, so a null caller stays null.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.PlayerCollectionPopup
{
    public class PlayerCollectionPopupRequestData
    {
        public List<ICharacterProfileStats> characterList;
        public Action<ICharacterProfileStats> onCardClick;
        public bool closeOnCardClick = true;
        public string caller = string.Empty; 

        public PlayerCollectionPopupRequestData(List<ICharacterProfileStats> characterList, string caller,
            Action<ICharacterProfileStats> onCardClick, bool closeOnCardClick)
        {
            this.characterList = characterList;
            this.onCardClick = onCardClick;
            this.closeOnCardClick = closeOnCardClick;
            this.caller = caller;
        }
    }
}
