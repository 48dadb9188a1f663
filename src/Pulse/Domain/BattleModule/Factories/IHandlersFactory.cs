/*
 * Builds an animation handler for an untyped controller and actor and one effect's animation data,
 * using the creation function passed in.
 */
using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using System;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public interface IHandlersFactory
    {
        BaseAnimationHandler BuildHandler(object controller, object actor, IEffectAnimationData dataObject, Func<BaseAnimationHandler> func);
    }
}
