/*
 * Writes a leader skill's localized name and its description with values into two optional labels.
 */
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class LeaderSkillDisplayView : MonoBehaviour
    {
        [SerializeField]
        private ExtendedTextController leaderSkillNameLabel;

        [SerializeField]
        private ExtendedTextController leaderSkillDescLabel;

        /// <summary>
        /// leaderSkill must not be null when a label is assigned. CardSkillDisplayView only calls
        /// this with a non-null skill.
        /// </summary>
        public void UpdateView(ILeaderSkill leaderSkill)
        {
            if(leaderSkillNameLabel != null)
                leaderSkillNameLabel.Value = leaderSkill.LocalizedName;

            if(leaderSkillDescLabel != null)
                leaderSkillDescLabel.Value = leaderSkill.LocalizedDescriptionWithValue;
        }
    }
}
