/*
 * Turns one battle action into a list of effect animation entries; IBattleAnimationRepository and
 * IBattleAnimationService declare the same method.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public interface IBattleAnimationFactory
    {
        List<IEffectAnimationData> GetAnimationEffectDataList(IBattleAction battleAction);
    }
}
