/*
 * Holds two request types for vessel activation popups. One pairs a character with a list of
 * essence stat types, and the other carries only the character. The list reference is stored as
 * passed, so the caller and the request share it.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Presentation.Popups.CardVesselActivation
{
    public class CardVesselActivationRequestData
    {
        public ICharacterProfileStats Character;
        public List<CharacterConstants.StatsType> Essences;

        public CardVesselActivationRequestData(ICharacterProfileStats character,
            List<CharacterConstants.StatsType> essences)
        {
            this.Essences = essences;
            this.Character = character;
        }
    }

    public class FullVesselActivationRequestData
    {
        public ICharacterProfileStats Character;

        public FullVesselActivationRequestData(ICharacterProfileStats character)
        {
            Character = character;
        }
    }
}
