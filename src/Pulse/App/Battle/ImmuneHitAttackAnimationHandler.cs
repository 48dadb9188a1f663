/*
 * Animates an attack against an immune defender, branching on whether the effect carries a
 * primitive skill. Effects without a skill keep the base damage application and death check, and
 * they play an attack swing, hit particles and shield particles. Skill effects skip both logic
 * steps and only schedule shield particles on the defender after a delay.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class ImmuneHitAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public ImmuneHitAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        /// <summary>
        /// For skill effects, TakeDamageLogic is never called, so the target's HP is left
        /// untouched.
        /// </summary>
        public override IEnumerator ExecutePreAnimationLogic(IBattleUnit target)
        {
            bool isPhysicalAttack = DataObject.ContainsPrimitiveSkill == false;
            if (isPhysicalAttack)
                yield return Controller.StartCoroutine(base.ExecutePreAnimationLogic(target));
            else
                yield break;
        }

        /// <summary>
        /// The death check runs only for effects without a skill, matching the pre-animation step.
        /// </summary>
        public override IEnumerator ExecutePostAnimationLogic(IBattleUnit target)
        {
            bool isPhysicalAttack = DataObject.ContainsPrimitiveSkill == false;
            if (isPhysicalAttack)
                yield return Controller.StartCoroutine(base.ExecutePostAnimationLogic(target));
            else
                yield break;
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            GameObject shieldParticlesGameObject = null;
            GameObject hitParticlesGameObject = null;
            var isPhysicalAttack = animationData.ContainsPrimitiveSkill == false;
            var defenderExists = defender != null;

            if (isPhysicalAttack)
            {
                if (Actor != null) Actor.PlayAttackAnimation();

                yield return
                    new WaitForSeconds(BattleAnimationTimes.Instance
                        .Common_Third_Second);
                // Fixed ids replace the effect's own animation id here. The 1000 lookup also gets
                // a random side suffix.
                shieldParticlesGameObject = GetAnimationParticlesObject(1011.ToString());
                hitParticlesGameObject = GetHitAnimationParticlesObject(1000.ToString());

                if (defenderExists)
                {
                    SetParticlesParentBattleUnitAndActivate(hitParticlesGameObject, defender);

                    if (animationData != null && animationData.ShowsDamage)
                    {
                        // The shield particles are passed in as extraParticles. They therefore
                        // appear on the defender together with the damage, after the hit
                        // particles' damage event delay.
                        yield return Controller.StartCoroutine(ShowDamage(animationData, defender,
                            hitParticlesGameObject, shieldParticlesGameObject));
                    }
                    else
                    {
                        yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterBuff);
                    }
                }
            }
            else
            {
                // The shield is scheduled without waiting, so this coroutine ends at once while
                // the shield is still pending.
                shieldParticlesGameObject = GetAnimationParticlesObject(1012.ToString());
                Controller.StartCoroutine(ShowParticlesWithDelay(BattleAnimationTimes.Instance
                    .Attacking_waitWaitBeforeMagicDamageShield, shieldParticlesGameObject, defender));
            }
        }
    }
}
