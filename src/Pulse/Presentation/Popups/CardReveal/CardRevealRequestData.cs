/*
 * Carries what a card reveal popup needs: the character profile, whether to show the new label,
 * and the callbacks for load completion and for closing.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.CardReveal
{
    public class CardRevealRequestData
    {
        public bool ShowIsNewLable { get; private set; }

        public ICharacterProfileStats CharacterProfile;
        public Action OnClose;
        public Action OnLoadComplete;

        public CardRevealRequestData(ICharacterProfileStats characterProfile, bool showIsNewLabel,
            Action onLoadComplete, Action onClose)
        {
            CharacterProfile = characterProfile;
            ShowIsNewLable = showIsNewLabel;
            OnLoadComplete = onLoadComplete;
            OnClose = onClose;
        }
    }
}
