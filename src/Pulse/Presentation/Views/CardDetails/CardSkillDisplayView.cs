/*
 * Fills the active-skill, leader-skill and cooldown sub-views of a card. Each sub-view is
 * optional: it is skipped when unassigned, and hidden when it has no skill to show.
 */
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class CardSkillDisplayView : MonoBehaviour
    {
        [SerializeField]
        private ActiveSkillDisplayView activeSkillDisplayView;

        [SerializeField]
        private LeaderSkillDisplayView leaderSkillDisplayView;

        [SerializeField]
        private SkillCounterView cooldownDisplay;

        public void UpdateLeaderView(ILeaderSkill leaderSkill, ICharacter character)
        {
            // Passing null for the active skill hides the active-skill view, so only the leader
            // skill is shown.
            UpdateView(null, leaderSkill, character);
        }

        public void UpdateView(IActiveSkill activeSkill, ILeaderSkill leaderSkill, ICharacter character, long skillLevel = 1, int skillCooldown = -1)
        {
            // state is reused for both views, and each view sets it again before use.
            bool state = false;
            if (activeSkillDisplayView)
            {
                state = activeSkill != null;
                activeSkillDisplayView.gameObject.SetActive(state);
                if (state)
                {
                    activeSkillDisplayView.UpdateView(activeSkill, skillLevel, character);
                }
            }
            
            // The leader skill view is hidden whenever no leader skill is given.
            if (leaderSkillDisplayView)
            {
                state = leaderSkill != null;
                leaderSkillDisplayView.gameObject.SetActive(state);
                if (state)
                {
                    leaderSkillDisplayView.UpdateView(leaderSkill);
                }
            }

            if (cooldownDisplay != null)
            {
                // The same value is passed as both arguments, with -1 when no cooldown is given.
                cooldownDisplay.UpdateView(skillCooldown, skillCooldown, false);
            }
        }
    }
}
