/*
 * Plays an effect's particles on the acting unit instead of the defender, and uses the pause
 * length from TargetEffectAttackAnimationHandler, which it extends.
 */
using System.Collections;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    /// <summary>
    /// From Target to Actor
    /// </summary>
    public class ActorEffectAttackAnimationHandler : TargetEffectAttackAnimationHandler
    {
        public ActorEffectAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            var particlesObject = GetAnimationParticlesObject(animationData.AnimationId.ToString());
            if (particlesObject == null)
            { }

            // With an actor, the particles attach to it and the coroutine holds for
            // WaitAfterEffectTime. Without an actor, any particle object that was fetched is
            // destroyed and there is no wait.
            if (Actor != null)
            {
                SetParticlesParentBattleUnitAndActivate(particlesObject, Actor);
                yield return new WaitForSeconds(WaitAfterEffectTime);
            }
            else if (particlesObject != null) Object.Destroy(particlesObject);
        }
    }
}
