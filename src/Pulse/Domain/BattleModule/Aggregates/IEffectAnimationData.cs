/*
 * Describes one animatable effect of a battle action. It pairs an IBattleActionEffect with
 * animation ids, buff timing and skill data. Most members are read-only. The settable ones are the
 * wrapped effect, the particle and group flags, the group number and AnimationId, so a builder can
 * fill these in after the object is created.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.BattleModule.Constants;

namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
    public interface IEffectAnimationData
    {
        #region properties
        /// <summary>
        /// Several read-only members, such as IsCritical, ContainsEffectId and PrimitiveSkill, have
        /// the same names and types as members of IBattleActionEffect.
        /// </summary>
        IBattleActionEffect BattleActionEffect { get; set; }

        bool IsCritical { get; }
        bool ContainsEffectId { get; }
        bool IsOnlyMissEffect { get; }
        bool IsOnlyNotAffectedEffect { get; }
        bool EmitsParticles { get; set; }
        bool IsGroup { get; set; }
        bool ShowsDamage { get; }
        int BattleActionEffectGroup { get; set; }
        BattleConstants.PrimitiveSkillType PrimitiveSkillType { get; }
        BattleConstants.TargetType TargetType { get; }
        int BuffId { get; }
        float DurationType { get; }
        int Duration { get; }
        double Probability { get; }
        CharacterConstants.Affinity AffinityAffected { get; }
        long PrimitiveSkillAnimationId { get; }
        long PrimitiveSkillAnimationHandlerId { get; }
        long AnimationId { get; set; }
        bool ContainsPrimitiveSkill { get; }
        bool ContainsBattleActionEffect { get; }
        long PrimitiveSkillId { get; }

        IBattleVisualEffect[] BattleVisualEffects { get; }
        IPrimitiveSkill PrimitiveSkill { get; }
        #endregion
    }
}
