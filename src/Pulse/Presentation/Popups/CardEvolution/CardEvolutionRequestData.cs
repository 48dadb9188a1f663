/*
 * Carries the character before and after evolution to the card evolution popup, with callbacks for
 * closing and for load completion; the constructor only copies its arguments.
 */
using System;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.CardEvolution
{
    public class CardEvolutionRequestData
    {
        public ICharacter PreviousCharacter;
        public ICharacter NewCharacter;
        public Action OnClose;
        public Action OnLoadComplete;

        public CardEvolutionRequestData(
            ICharacter previousCharacter,
            ICharacter newCharacter,
            Action onClose,
            Action onLoadComplete)
        {
            PreviousCharacter = previousCharacter;
            NewCharacter = newCharacter;
            OnClose = onClose;
            OnLoadComplete = onLoadComplete;
        }
    }
}
