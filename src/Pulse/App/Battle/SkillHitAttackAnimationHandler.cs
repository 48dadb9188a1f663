/*
 * Plays a skill-hit effect as one coroutine: the restriction sequence runs to completion first,
 * then skill particles are fetched and the actor, if any, starts its attack animation. With a
 * defender, the particles are anchored to a team slot for group effects or to the defender's VFX
 * transform, damage is shown, and a miss adds an extra wait. Without a defender, the particles are
 * destroyed.
 */
using System;
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;

using BridaFen.Pulse.App.Battle.AnimationTimes;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// スキル発動エフェクトのアニメーションハンドラー
    /// </summary>
    public class SkillHitAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public SkillHitAttackAnimationHandler(IBattleAnimationService battleAnimationService)
            : base(battleAnimationService) { }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            // 1. 全異常の発動エフェクトを再生
            yield return Controller.StartCoroutine(PlayRestrictionSequence(animationData, defender));

            // 2. スキル発動用パーティクルのオブジェクトを準備
            GameObject particlesObject = null;
            {
                // The animation id goes in as a string key along with the data and defender; a
                // null result skips all the particle parenting below.
                particlesObject = GetSkillAnimationParticlesObject(animationData.AnimationId.ToString(), animationData, defender);
            }

            // 3. アクターが存在する場合は攻撃アニメーションを再生
            if (Actor != null)
            {
                Actor.PlayAttackAnimation();
            }

            // 4. 防御側がいる場合は通常処理: ダメージ表示
            if (defender != null)
            {
                // パーティクルを防御側に設定
                if (particlesObject != null)
                {
                    Transform particlesParent = null;
                    // Group effects anchor to the slot at index 1 of the defender team's slot
                    // controller; if there is no board or slot controller, the parent stays null
                    // and is still passed to the activation call.
                    if (animationData.IsGroup)
                    {
                        // グループの場合
                        particlesParent = null; // 一旦null
                        if (Controller.CurrentBoardController != null)
                        {
                            // スロットの中心に設定
                            var battleSlotController = Controller.CurrentBoardController.GetBattleSlotControllerWithTeam(defender.Team);
                            if (battleSlotController)
                            {
                                var slotData = battleSlotController.GetSlotByIndex(1);
                                particlesParent = slotData.SlotTransform;
                            }
                        }
                    }
                    else
                    {
                        particlesParent = defender.GetVFXTransform();
                    }
                    SetParticlesParentTransformAndActivate(particlesObject, particlesParent);
                }
                // パーティクルが再生しないパターンの場合の即返却処理
                // 防御側をShowDamage内で処理するのでparticlesObject(攻撃側)を返却
                // 防御側は返却しないようにnullを挿入
                if      (!animationData.EmitsParticles && particlesObject != null) 
                    ReturnParticlesObjectToPoolImmediate(particlesObject);
                
                
                // Damage display is awaited before the miss check, so the miss wait is added after
                // the damage animation ends.
                yield return Controller.StartCoroutine(
                    ShowDamage(animationData, defender, particlesObject, null)
                );

                // Miss表示の場合、miss表示の表示を長めにする
                if (animationData.BattleActionEffect.IsMiss)
                {
                    yield return new WaitForSeconds(AnimationTimes.BattleAnimationTimes.Instance.Attacking_waitAfterMiss);
                }
            }
            else
            { 
                // With no defender, the particles are destroyed directly rather than returned to
                // the pool.
                if (particlesObject != null)
                    UnityEngine.Object.Destroy(particlesObject);
            }
        }

        /// <summary>
        /// Returns a new, empty DOTween sequence on each call, which the caller builds and plays.
        /// </summary>
        public DG.Tweening.Sequence CreateAnimationSequence()
        {
            return DG.Tweening.DOTween.Sequence();
        }
    }
}
