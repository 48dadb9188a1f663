/*
 * Carries the two callbacks for the unused skill points popup: deck edit and battle. Both are
 * public fields that may be null.
 */
using System;

namespace BridaFen.Pulse.Presentation.Popups.UnusedSkillPoints
{
    public class UnusedSkillPointsPopupRequestData
    {
        public Action onDeckEditClicked;
        public Action onBattleButtonClicked;


        public UnusedSkillPointsPopupRequestData(Action onDeckEditClicked, Action onBattleButtonClicked)
        {
            this.onDeckEditClicked = onDeckEditClicked;
            this.onBattleButtonClicked = onBattleButtonClicked;
        }
    }
}
