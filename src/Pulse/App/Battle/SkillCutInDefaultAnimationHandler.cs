/*
 * Plays a skill cut-in. The acting card moves to the first skill slot of its team's deck,
 * optionally shows a max-level special effect there, stays for a moment, then moves back to its
 * battle slot. During the sequence, the player pile and tray button are disabled, the actor's
 * overlay is on and its card info is hidden. The pile, overlay and info are restored at the end of
 * PlayAnimationEffect, but the tray button is re-enabled only in ExecutePostAnimationLogic.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class SkillCutInDefaultAnimationHandler : DefaultAttackAnimationHandler
    {
        public SkillCutInDefaultAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }


        /// <summary>
        /// For example, animation id 42 is looked up as "42_skill_cut_in".
        /// </summary>
        protected override GameObject GetAnimationParticlesObject(string animationId)
        {
            var vfxName = animationId + "_skill_cut_in";
            return GetVFXWithName(vfxName);
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }


            SetParticlesParentBattleUnitAndActivate(particlesObject, Actor);

            if (Actor != null)
            {
                // The cast gives null for data without cut-in fields, and ShouldShowMaxLevelEffect
                // treats null as no max-level effect.
                var skillCutInAnimationData = animationData as IEffectAnimationDataSkillCutIn;
                Controller.SetPlayerPileState(false);
                Controller.SetTrayButtonState(false);
                Actor.SetOverlayState(true);
                Actor.SetCardInfoObjectsVisible(false);
                BattleDeckController battleDeckController = Controller.GetDeckController(Actor.Team);

                // Slot 0 of the actor's team deck is where the card is placed for the cut-in.
                SlotData skillCutInSlotData = battleDeckController.GetSkillSlotPosition(0);

                //put the card in the center
                Actor.MoveUnit(Actor.GetTransform(), skillCutInSlotData.SlotTransform,
                    BattleAnimationTimes.Instance.SkillCutin_MoveUnitOut_AnimationDuration,
                    BattleAnimationTimes.Instance.SkillCutin_MoveUnitOut_Ease);
                // Each move is started without being awaited, so the coroutine waits for the same
                // duration to stay in step with it.
                yield return
                    new WaitForSeconds(BattleAnimationTimes.Instance.SkillCutin_MoveUnitOut_AnimationDuration);

                if (ShouldShowMaxLevelEffect(skillCutInAnimationData))
                {
                    CreateAndActivateMaxLevelEffect(skillCutInSlotData.SlotTransform,
                        skillCutInAnimationData.AnimationAffinity);
                    yield return
                        new WaitForSeconds(BattleAnimationTimes.Instance
                            .SkillCutin_Special_AnimationDuration);
                }

                //put card back to the battle game object
                yield return
                    new WaitForSeconds(BattleAnimationTimes.Instance
                        .SkillCutin_Stay_AnimationDuration);
                // The return slot is found by the actor's battle character id among its team's
                // battle slots, so the card goes back to the slot that holds it.
                SlotController battleSlotController =
                    Controller.CurrentBoardController.GetBattleSlotControllerWithTeam(Actor.Team);
                SlotData slotData = battleSlotController.GetSlotByContent(Actor.BattleCharacterId);
                Actor.MoveUnit(Actor.GetTransform(), slotData.SlotTransform,
                    BattleAnimationTimes.Instance.SkillCutin_MoveUnitIn_AnimationDuration,
                    BattleAnimationTimes.Instance.SkillCutin_MoveUnitIn_Ease);
                yield return
                    new WaitForSeconds(BattleAnimationTimes.Instance.SkillCutin_MoveUnitIn_AnimationDuration);

                Actor.SetOverlayState(false);
                Actor.SetCardInfoObjectsVisible(true);
                Controller.SetPlayerPileState(true);
            }

            // This wait runs even when there is no actor. The cut-in particles are then destroyed
            // rather than returned to the pool.
            yield return new WaitForSeconds(BattleAnimationTimes.Instance.SkillCutIn_waitAfter);
            if (particlesObject != null) Object.Destroy(particlesObject);
        }

        /// <summary>
        /// Replaces the base death check entirely. Only the tray button is re-enabled, after the
        /// effect has finished.
        /// </summary>
        public override IEnumerator ExecutePostAnimationLogic(IBattleUnit target)
        {
            Controller.SetTrayButtonState(true);
            yield break;
        }

        private bool ShouldShowMaxLevelEffect(IEffectAnimationDataSkillCutIn effectAnimationData)
        {
            return effectAnimationData != null && effectAnimationData.IsSkillMaxLevel;
        }

        /// <summary>
        /// The special effect's name depends on the skill's affinity. The effect is parented to the
        /// slot, and its rotation is copied from the slot afterwards because the helper resets
        /// rotation to identity.
        /// </summary>
        private void CreateAndActivateMaxLevelEffect(Transform effectParentTransform,
            CharacterConstants.Affinity skillEffectAffinity)
        {
            string skillCutInSpecialEffectName =
                BattleAnimationHelpers.GetSkillCutInSpecialEffectNameWithAffinity(skillEffectAffinity);
            GameObject skillCutInSpecialEffectObject = GetVFXWithName(skillCutInSpecialEffectName);
            SetParticlesParentTransformAndActivate(skillCutInSpecialEffectObject, effectParentTransform);
            skillCutInSpecialEffectObject.transform.rotation = effectParentTransform.rotation;
        }
    }
}
