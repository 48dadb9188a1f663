/*
 * Carries the character profile and number of copies for the card fusion popup, plus its
 * callbacks.
 */
using System;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Popups.CardFusion
{
    public class CardFusionRequestData
    {
        public ICharacterProfileStats CharacterProfile;
        public int Copies;
        public Action OnClose;
        public Action OnLoadComplete;

        /// <summary>
        /// Unlike the other request types, this constructor takes the load callback before the
        /// close callback.
        /// </summary>
        public CardFusionRequestData(
            ICharacterProfileStats characterProfile,
            int copies,
            Action onLoadComplete,
            Action onClose)
        {
            CharacterProfile = characterProfile;
            Copies = copies;
            OnLoadComplete = onLoadComplete;
            OnClose = onClose;
        }
    }
}
