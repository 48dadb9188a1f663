/*
 * Carries a character and a callback that takes an ICharacter; both are public fields that can be
 * reassigned after construction.
 */
using BridaFen.Pulse.Domain.Models;
using System;

namespace BridaFen.Pulse.Presentation.Popups.RuneSwap
{
    public class RuneSwapPopupRequestData
    {
        public ICharacter character;
        public Action<ICharacter> onConfirm;

        public RuneSwapPopupRequestData(ICharacter character, Action<ICharacter> onConfirm)
        {
            this.character = character;
            this.onConfirm = onConfirm;
        }
    }
}
