/*
 * Holds a skill cut-in animation's id, the skill's current and maximum level, and an affinity; it
 * stands apart from IEffectAnimationData and does not extend it.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
    public interface IEffectAnimationDataSkillCutIn
    {
        #region properties
        long CutInAnimationId { get; set; }
        int CurrentSkillLevel { get; set; }
        int MaxSkillLevel { get; set; }
        bool IsSkillMaxLevel { get; }
        CharacterConstants.Affinity AnimationAffinity { get; set; }
        #endregion
    }
}
