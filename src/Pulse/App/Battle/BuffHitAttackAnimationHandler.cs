/*
 * Animates a buff landing on a defender. An optional skill-restriction sequence plays first, then
 * the buff particles appear on the defender, and finally either the damage display plays or a
 * fixed post-buff wait runs.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class BuffHitAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public BuffHitAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            // The restriction sequence is awaited before the particles are fetched, so the buff
            // effect starts only after the restriction wait has elapsed.
            yield return Controller.StartCoroutine(PlayRestrictionSequence(animationData, defender));

            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }

            if (defender != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, defender);

                // ShowDamage takes the buff particles as its delay source, so the damage display
                // waits for that effect's DamageEventTime. No extra particles are passed.
                if (animationData != null && animationData.ShowsDamage)
                {
                    yield return Controller.StartCoroutine(ShowDamage(animationData, defender, particlesObject, null));
                }
                else{
                    yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterBuff);
                }
            }
            else if (particlesObject != null)
                Object.Destroy(particlesObject);
        }
    }
}
