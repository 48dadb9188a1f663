/*
 * Animates a dodged attack. The defender plays its dodge, the attacker swings, hit particles
 * appear at the defender when the attack event fires, and a dodge effect is shown on the defender.
 * It relies on HitAttackAnimationHandler's IsPlayingEffect flag to wait for the hit event before
 * the final pause.
 */
using System;
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class DodgeHitDamageAttackAnimationHandler : HitAttackAnimationHandler
    {
        public DodgeHitDamageAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        private Action showParticlesAction = () => { };

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var dodgeParticlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            // The hit particles use the fixed id 1000 with a random side suffix, regardless of the
            // effect's own animation id, which names the dodge particles.
            var hitParticlesObject = GetHitAnimationParticlesObject(1000.ToString());

            if (defender != null) defender.PlayDodgeAnimation();
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitBetweenDodgeAndAttack);

            showParticlesAction = () => { PlayAttackEffect(animationData, defender, hitParticlesObject, true, true); };

            // When there is no actor, or the actor is the defender, no attack animation plays. The
            // flag is set directly, so the wait loop below ends at once.
            if (Actor != null && Actor != defender)
            {
                Actor.SubscribeToUnitAttack(showParticlesAction);
                Actor.PlayAttackAnimation();
            }
            else
                IsPlayingEffect = true;

            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitBetweenAttackAndDodgeLabel);

            // The dodge particles are shown after the label delay, while the attack may still be
            // in progress, and are passed with doNotFollowParent set.
            SetParticlesParentBattleUnitAndActivate(dodgeParticlesObject, defender, true);

            // Waits for PlayAttackEffect, triggered by the actor's attack event, to set the flag.
            // The flag is then reset so the next run starts from false.
            while (!IsPlayingEffect)
            {
                yield return null;
            }

            IsPlayingEffect = false;
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterDodge);
        }
    }
}
