/*
 * Hit handler that picks its particles by the effect's animation id plus a random "_left" or
 * "_right" suffix. The hit sequence itself is inherited unchanged.
 */
using BridaFen.Pulse.Domain.BattleModule.Services;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class HitRandomAttackAnimationHandler : HitAttackAnimationHandler
    {
        public HitRandomAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }


        protected override GameObject GetAnimationParticlesObject(string animationId)
        {
            return GetHitAnimationParticlesObject(animationId);
        }
    }
}
