/*
 * Plays a standard hit. The actor's attack animation raises an attack event, and the subscribed
 * callback shows the hit particles on the defender. After that, the damage is shown, with a camera
 * shake on critical hits. IsPlayingEffect is the handshake between the event callback and the
 * waiting coroutine, and subclasses reuse both the flag and PlayAttackEffect.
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
    public class HitAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public HitAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(battleAnimationService)
        {
        }

        /// <summary>
        /// PlayAttackEffect sets this to true, and it is reset to false once the damage display
        /// finishes, so it is false when the next PlayAnimationEffect begins.
        /// </summary>
        protected bool IsPlayingEffect { get; set; }
        /// <summary>
        /// Holds the current callback so that PlayAttackEffect can unsubscribe the same delegate
        /// that was subscribed.
        /// </summary>
        private Action showParticlesAction = () => { };

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }

            // Captures this call's animation data, defender and particles. The particles attach
            // with doNotFollowParent set to true.
            showParticlesAction = () => { PlayAttackEffect(animationData, defender, particlesObject, true); };

            if (Actor != null)
            {
                Actor.SubscribeToUnitAttack(showParticlesAction);
                Actor.PlayAttackAnimation();
            }
            else
            {
                showParticlesAction();
            }

            // With no actor, the effect is played directly above, so the flag is already set.
            while (!IsPlayingEffect)
            {
                yield return null;
            }

            // The shake starts without being awaited, after the same delay that ShowDamage uses.
            // This makes the shake and the damage display start together.
            if (animationData.IsCritical)
            {
                Controller.StartCoroutine(ShakeCameraWithDelay(animationData, defender,
                    FetchDelayTime(particlesObject)));
            }
            yield return Controller.StartCoroutine(ShowDamage(animationData, defender, particlesObject));
            IsPlayingEffect = false;
        }

        private IEnumerator ShakeCameraWithDelay(IEffectAnimationData animationData, IBattleUnit defender, float delay)
        {
            if (delay > 0f)
            {
                yield return new WaitForSeconds(delay);
            }

            ShakeCamera(animationData, defender);
        }

        /// <summary>
        /// Shake strength scales with damage as a fraction of the defender's max HP, clamped to
        /// 0..1. For example, 300 damage against 1000 max HP gives 0.3 of
        /// Critical_Shake_MaxStrength, while 1500 damage caps at full strength.
        /// </summary>
        private void ShakeCamera(IEffectAnimationData animationData, IBattleUnit defender)
        {
            float normalizedDamagePercentage = (float)animationData.BattleActionEffect.Damage /
                                               (float)defender.GetBattleCharacter().MaxHp;
            normalizedDamagePercentage = Mathf.Clamp01(normalizedDamagePercentage);
            float shakeStrength = normalizedDamagePercentage *
                                  BattleAnimationTimes.Instance.Critical_Shake_MaxStrength;
            var camShaker = Controller.GetMainCameraShaker();
            camShaker.ShakeObject(BattleAnimationTimes.Instance.Critical_Shake_Duration, shakeStrength,
                BattleAnimationTimes.Instance.Critical_Shake_Vibrato,
                BattleAnimationTimes.Instance.Critical_Shake_Randomness);
        }

        /// <summary>
        /// Event callback. It flags the effect as played, attaches the particles to the defender
        /// (or destroys them when there is no defender), and unsubscribes from the actor so a later
        /// attack event does not replay it.
        /// </summary>
        protected void PlayAttackEffect(IEffectAnimationData animationData, IBattleUnit defender,
            GameObject particlesObject, bool doNotFollowParent = false, bool useRootTransform = false)
        {
            IsPlayingEffect = true;
            if (defender != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, defender, doNotFollowParent, useRootTransform);
            }
            else if (particlesObject != null) UnityEngine.Object.Destroy(particlesObject);

            if (Actor != null)
            {
                Actor.UnsubscribeFromUnitAttack(showParticlesAction);
            }
        }
    }
}
