/*
 * Shows an attack that deals no damage. The actor's attack animation starts, the effect's
 * particles appear on the defender at the same moment, and the handler then holds for
 * Attacking_waitAfterNoDamage.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class NoDamageAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public NoDamageAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }


            // The attack animation is not awaited and no attack event is subscribed, so the
            // particles do not wait for the swing.
            if (Actor != null)
                Actor.PlayAttackAnimation();

            if (defender != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, defender);
                yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterNoDamage);
            }
        }
    }
}
