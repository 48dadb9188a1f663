/*
 * Shows a failed attack on the acting unit. The effect's particles attach to the actor, and the
 * coroutine holds for the fixed Attacking_waitAfterFail time.
 */
using System.Collections;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class FailedAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public FailedAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }

            // The wait happens only when there is an actor. Without one, the handler returns
            // immediately.
            if (Actor != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, Actor);
                yield return new WaitForSeconds(BattleAnimationTimes.Instance.Attacking_waitAfterFail);
            }
        }
    }
}
