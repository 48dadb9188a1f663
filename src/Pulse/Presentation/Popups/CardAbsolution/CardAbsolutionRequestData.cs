/*
 * Carries the character for the card absolution popup, with callbacks for closing and for load
 * completion; the constructor only copies its arguments.
 */
using System;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Presentation.Popups.CardAbsolution
{
    public class CardAbsolutionRequestData
    {
        public ICharacter Character;
        public Action OnClose;
        public Action OnLoadComplete;

        public CardAbsolutionRequestData(
            ICharacter character,         
            Action onClose,
            Action onLoadComplete)
        {
            Character = character;
            OnClose = onClose;
            OnLoadComplete = onLoadComplete;
        }
    }
}
