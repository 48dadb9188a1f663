/*
 * Target-effect handler that changes only the pause after the effect, using
 * Attacking_waitWhenOverlap.
 */
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class OverlapEffectAttackAnimationHandler : TargetEffectAttackAnimationHandler
    {
        public OverlapEffectAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        /// <summary>
        /// The inherited PlayAnimationEffect reads this after showing the particles.
        /// </summary>
        protected override float WaitAfterEffectTime
        {
            get { return BattleAnimationTimes.Instance.Attacking_waitWhenOverlap; }
        }
    }
}
