/*
 * Carries the character profile, a training flag and two callbacks for the skill training popup.
 * The accept callback takes an int argument and the cancel callback takes none; both are public
 * fields that may be null.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System;

namespace BridaFen.Pulse.Presentation.Popups.SkillTrain
{
    public class SkillTrainPopupRequestData
    {
        public ICharacterProfileStats profileStats;
        public bool isSkillTrain;

        public Action CancelEvent;
        public Action<int> AcceptEvent;

        public SkillTrainPopupRequestData(ICharacterProfileStats profileStats,  bool isSkillTrain, Action<int> acceptEvent, Action cancelEvent)
        {
            this.AcceptEvent = acceptEvent;
            this.CancelEvent = cancelEvent;
            this.profileStats = profileStats;
            this.isSkillTrain = isSkillTrain;
        }
    }
}
