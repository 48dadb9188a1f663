/*
 * Handler whose visual step does nothing. An effect still goes through the base damage application
 * and death check, with no particles or waits between them.
 */
using System.Collections;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Services;

namespace BridaFen.Pulse.App.Battle
{
    public class EmptyAttackAnimationHandler : DefaultAttackAnimationHandler
    {
        public EmptyAttackAnimationHandler(IBattleAnimationService battleAnimationService) : base(
            battleAnimationService)
        {
        }

        protected override IEnumerator PlayAnimationEffect(IEffectAnimationData animationData, IBattleUnit defender)
        {
            yield break;
        }
    }
}
