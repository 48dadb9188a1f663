/*
 * Plays a target effect with no damage display: after the restriction sequence, particles fetched
 * by animation id are attached to the defender and activated, then the coroutine waits a set
 * delay. The pre- and post-animation hooks are overridden to do nothing.
 */
using System.Collections;
using UnityEngine;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.App.Battle.AnimationTimes;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// 対象エフェクトアニメーションハンドラー
    /// </summary>
    public class TargetEffectAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public TargetEffectAttackAnimationHandler(IBattleAnimationService battleAnimationService)
            : base(battleAnimationService) { }

        /// <summary>
        /// The delay after activation is read from the shared timing settings on each access; a
        /// subclass can override it to change the pause.
        /// </summary>
        protected virtual float WaitAfterEffectTime
        {
            get { return BattleAnimationTimes.Instance.Attacking_waitAfterEffect; }
        }

        /// <summary>
        /// Ends at once, so the base pre-animation step is replaced with nothing.
        /// </summary>
        public override IEnumerator ExecutePreAnimationLogic(IBattleUnit target)
        {
            yield break;
        }

        public override IEnumerator ExecutePostAnimationLogic(IBattleUnit target)
        {
            yield break;
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            // 1. 全異常の発動エフェクトを再生
            yield return Controller.StartCoroutine(PlayRestrictionSequence(animationData, defender));

            // 2. 通常攻撃用パーティクルのオブジェクトを準備
            GameObject particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());

            // 4. 防御側がいる場合は通常処理: ダメージ表示
            if (defender != null)
            {
                // パーティクルを防御側に設定
                SetParticlesParentBattleUnitAndActivate(particlesObject, defender, false, false);

                yield return new WaitForSeconds(WaitAfterEffectTime);
            }
            else if (particlesObject != null)
            {
                // Without a defender, the fetched particles are destroyed rather than kept.
                UnityEngine.Object.Destroy(particlesObject);
            }
        }
    }
}
