/*
 * Base attack animation handler for battle effects. ExecuteAnimationLogic runs three coroutines on
 * the controller, each awaited before the next: apply the effect's damage to the target, play the
 * subclass's visuals, then wait for the target's death check. Subclasses override
 * PlayAnimationEffect, and some also override GetAnimationParticlesObject or the pre/post steps.
 * The shared helpers fetch VFX from the battle animation controller by a name built from the
 * animation id plus suffixes, time the damage display, and attach particles to units or
 * transforms.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// Controller, Actor and DataObject come from BaseAnimationHandler. DataObject is the effect
    /// animation data that the pre and post steps read.
    /// </summary>
    public class DefaultAttackAnimationHandler : BaseAnimationHandler<BattleController, IBattleUnit>
    {
        public DefaultAttackAnimationHandler(IBattleAnimationService battleAnimationService)
        {
            BattleAnimationService = battleAnimationService;
        }

        protected IBattleAnimationService BattleAnimationService { get; set; }


        /// <summary>
        /// Every VFX lookup goes through the battle animation controller by exact name. The other
        /// helpers differ only in how they build that name.
        /// </summary>
        protected GameObject GetVFXWithName(string vfxName)
        {
            var vfx = Controller.BattleAnimationController.GetVFXWithName(vfxName);
            return vfx;
        }

        protected override GameObject GetAnimationParticlesObject(string animationId)
        {
            var particlesObject = GetVFXWithName(animationId);
            return particlesObject;
        }

        /// <summary>
        /// Adds a random side suffix: Random.value above 0.5 gives "_left", otherwise "_right". For
        /// example, id "1000" becomes "1000_left" or "1000_right", with roughly even odds.
        /// </summary>
        protected GameObject GetHitAnimationParticlesObject(string animationId)
        {
            var leftRight = Random.value > 0.5f ? "_left" : "_right";
            var animationIdWithRandomSide = animationId + leftRight;
            return GetVFXWithName(animationIdWithRandomSide);
        }

        /// <summary>
        /// Builds "&lt;animationId&gt;_&lt;effectName&gt;". The effect name comes from the damage,
        /// the primitive skill, the actor's affinity and the group flag. Actor must be non-null
        /// because its Affinity is read first.
        /// </summary>
        protected GameObject GetSkillAnimationParticlesObject(string animationId, IEffectAnimationData animationData, IBattleUnit defender)
        {
            var affinity = (CharacterConstants.Affinity)Actor.Affinity;
            var skillEffectName =
                BattleAnimationHelpers.GetSkillAttackEffectNameWithData(
                    animationData.BattleActionEffect.Damage,
                    animationData.PrimitiveSkill, affinity, animationData.IsGroup);
            var vfxName = animationId + "_" + skillEffectName;
            return GetVFXWithName(vfxName);
        }

        

        /// <summary>
        /// Changes the target's state before any visuals: the effect's Damage and HpChange go to
        /// TakeDamageLogic. A null target skips this step, and the coroutine ends without yielding
        /// a frame.
        /// </summary>
        public override IEnumerator ExecutePreAnimationLogic(IBattleUnit target)
        {
            bool targetExists = target != null;
            if (targetExists)
            {
                var battleActionEffect = DataObject.BattleActionEffect;
                var hp = battleActionEffect.Damage;
                var healing = battleActionEffect.HpChange;

                target.TakeDamageLogic(hp, healing);
            }
            
            yield break;
        }

        /// <summary>
        /// Starts the target's death check, then polls every frame until the check's callback has
        /// fired. This covers a callback that fires after the started coroutine has already
        /// returned.
        /// </summary>
        public override IEnumerator ExecutePostAnimationLogic(IBattleUnit target)
        {
            bool targetExists = target != null;
            if (targetExists)
            {
                bool targetIsReadyToContinue = false;
                yield return Controller.StartCoroutine(target.CheckIsDeadSequence(
                    () => { targetIsReadyToContinue = true; }));

                while (!targetIsReadyToContinue)
                {
                    // Yielding 0 waits one frame, the same as yielding null.
                    yield return 0;
                }
            }
            
            yield break;
        }

        /// <summary>
        /// The order matters. State changes land before the visuals, and the death check runs only
        /// after the effect animation has finished.
        /// </summary>
        public override IEnumerator ExecuteAnimationLogic(IBattleUnit target)
        {
            yield return Controller.StartCoroutine(ExecutePreAnimationLogic(target));
            yield return Controller.StartCoroutine(PlayAnimationEffect(DataObject, target));
            yield return Controller.StartCoroutine(ExecutePostAnimationLogic(target));
        }

        /// <summary>
        /// When the skill's restriction applies to the defender, this places the
        /// SkillRestrictionEffect VFX at the defender and starts its animation with the skill's and
        /// the defender's affinity and class. That animation is not awaited; the fixed restriction
        /// duration sets the timing. If the VFX or its controller is missing, nothing waits.
        /// </summary>
        protected virtual IEnumerator PlayRestrictionSequence(IEffectAnimationData animationData,
            IBattleUnit defender)
        {
            if (ShouldAnimateSkillRestriction(animationData, defender))
            {
                var skillRestrictionVFX = GetVFXWithName("SkillRestrictionEffect");
                if (skillRestrictionVFX != null)
                {
                    var skillRestrictionController =
                        skillRestrictionVFX.GetComponent<SkillRestrictionController>();
                    if (skillRestrictionController != null)
                    {
                        skillRestrictionController.transform.position = defender.GetVFXTransform().position;
                        
                        SetParticlesParentTransformAndActivate(skillRestrictionVFX,
                            defender.GetVFXTransform());
                        
                        Controller.StartCoroutine(
                            skillRestrictionController.AnimateSkillRestriction(
                                (CharacterConstants.Affinity)
                                animationData.PrimitiveSkill.AffinityAffected,
                                (CharacterConstants.CardClass)
                                animationData.PrimitiveSkill.ClassAffected,
                                defender.AffinityEnum,
                                defender.CardClassEnum));

                        yield return new WaitForSeconds(BattleAnimationTimes.Instance
                            .TakeDamage_SkillRestrictionMomentTotalDuration);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a skill that has a restriction whose affected affinity or class matches
        /// the unit. Effects without a primitive skill never animate it.
        /// </summary>
        private bool ShouldAnimateSkillRestriction(IEffectAnimationData animationData, IBattleUnit battleUnit)
        {
            return animationData.ContainsPrimitiveSkill && animationData.PrimitiveSkill.DoesContainRestriction &&
                   MeetsRestrictions(animationData.PrimitiveSkill, battleUnit);
        }

        private bool MeetsRestrictions(IPrimitiveSkill primitiveSkill, IBattleUnit battleUnit)
        {
            // Either match is enough. A skill affecting one affinity triggers on any unit of that
            // affinity, whatever its class.
            return (primitiveSkill.AffinityAffected).Equals(battleUnit.Affinity) ||
                   primitiveSkill.ClassAffected.Equals(battleUnit.CardClass);
        }

        /// <summary>
        /// The default visuals do nothing. Subclasses replace this with their own particle and
        /// timing sequence.
        /// </summary>
        protected virtual IEnumerator PlayAnimationEffect(IEffectAnimationData animationData,
            IBattleUnit defender)
        {
            yield break;
        }

        /// <summary>
        /// Waits until the particles' damage event time and shows extraParticles on the defender.
        /// It then plays the damage animation unless the data hides damage or the effect is a miss.
        /// </summary>
        protected virtual IEnumerator ShowDamage(IEffectAnimationData animationData, IBattleUnit defender,
            GameObject visualEffectParticles = null, GameObject extraParticles = null)
        {
            float delayTime = FetchDelayTime(visualEffectParticles);
            yield return new WaitForSeconds(delayTime);

            if (extraParticles != null)
                SetParticlesParentBattleUnitAndActivate(extraParticles, defender);

            if (animationData != null && animationData.ShowsDamage && !animationData.BattleActionEffect.IsMiss)
            {
                var affinityAdvantage = CharacterConstants.AffinityAdvantage.NORMAL;
                // Effects without a primitive skill always use the effect's affinity advantage.
                // Skills that are not affected by advantage keep NORMAL.
                var affectedByAffinityAdvantage = !animationData.ContainsPrimitiveSkill ||
                                                  animationData.PrimitiveSkill.AffectedByAffinityAdvantage;

                if (affectedByAffinityAdvantage)
                {
                    affinityAdvantage = animationData.BattleActionEffect.AffinityAdvantageEnum;
                }
                yield return Controller.StartCoroutine(defender.AnimateTakeDamage(
                    animationData.BattleActionEffect.Damage, animationData.BattleActionEffect.HpChange,
                    affinityAdvantage));
            }
        }

        /// <summary>
        /// Callers start this without awaiting it, so the particles appear after the delay without
        /// holding up the caller.
        /// </summary>
        protected IEnumerator ShowParticlesWithDelay(float delay, GameObject particlesObject,
            IBattleUnit defender)
        {
            yield return new WaitForSeconds(delay);

            SetParticlesParentBattleUnitAndActivate(particlesObject, defender);
        }

        /// <summary>
        /// The default delay is Attacking_waitBetweenParticlesAndTakeDamage, and a VFXData
        /// component on the particles overrides it with DamageEventTime. Negative values clamp to 0
        /// (for example, -0.2 becomes 0), so WaitForSeconds always gets a non-negative time.
        /// </summary>
        protected float FetchDelayTime(GameObject particlesObject)
        {
            float delayTime = BattleAnimationTimes.Instance.Attacking_waitBetweenParticlesAndTakeDamage;
            if (particlesObject != null)
            {
                VFXData vfxData = particlesObject.GetComponent<VFXData>();
                if (vfxData != null) delayTime = vfxData.DamageEventTime;
            }

            if (delayTime < 0f) delayTime = 0;
            return delayTime;
        }

        /// <summary>
        /// Does nothing for null particles. It activates the object and clears its rotation. If a
        /// VFXController is present, it hands the controller the parent unit and flags, then starts
        /// its return-to-pool routine.
        /// </summary>
        protected void SetParticlesParentBattleUnitAndActivate(GameObject particlesObject,
            IBattleUnit parentBattleUnit, bool doNotFollowParent = false, bool useRootTransform = false)
        {
            if (particlesObject == null) return;

            particlesObject.SetActive(true);
            particlesObject.transform.rotation = Quaternion.identity; //to reset potential animation rotation
            var partciclesController = particlesObject.GetComponent<VFXController>();
            if (partciclesController != null)
            {
                partciclesController.SetParentBattleUnit(parentBattleUnit, doNotFollowParent, useRootTransform);
                partciclesController.StartReturnToPoolRoutine();
            }
        }

        /// <summary>
        /// Returns the particles to the cache at once instead of waiting for the pool routine. Does
        /// nothing when there is no VFXController.
        /// </summary>
        protected void ReturnParticlesObjectToPoolImmediate(GameObject particlesObject)
        {
            if (particlesObject == null) return;

            var partciclesController = particlesObject.GetComponent<VFXController>();
            if (partciclesController != null)
                partciclesController.ReturnObjectToCache();
        }

        /// <summary>
        /// Same as the battle-unit version, but parents to a plain transform, such as the
        /// defender's VFX transform or a deck slot.
        /// </summary>
        protected void SetParticlesParentTransformAndActivate(GameObject particlesObject, Transform parentTransform)
        {
            if (particlesObject == null) return;

            particlesObject.SetActive(true);
            particlesObject.transform.rotation = Quaternion.identity; //to reset potential animation rotation
            var partciclesController = particlesObject.GetComponent<VFXController>();
            if (partciclesController != null)
            {
                partciclesController.SetParentBattleTransform(parentTransform);
                partciclesController.StartReturnToPoolRoutine();
            }
        }
    }
}
