/*
 * Carries the character profile, a copy count and a close callback for the skill training cut-in.
 * All three are public fields set by the constructor.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System;

namespace BridaFen.Pulse.Presentation.Popups.SkillTrain
{
    public class SkillTrainCutinRequestData
    {
        public ICharacterProfileStats CharacterProfile;
        public int Copies;
        public Action OnClose;

        public SkillTrainCutinRequestData(ICharacterProfileStats characterProfile, int copies, Action onClose)
        {
            CharacterProfile = characterProfile;
            Copies = copies;
            OnClose = onClose;
        }
    }
}
