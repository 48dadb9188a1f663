/*
 * Shows a miss on the defender: the effect's particles attach to it, and the coroutine holds for
 * Attacking_waitAfterMiss. No attack animation plays here.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class MissHitDamageAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public MissHitDamageAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }

            // With no defender, the handler ends without showing particles or waiting.
            if (defender != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, defender);
                yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterMiss);
            }
        }
    }
}
