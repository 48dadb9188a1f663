/*
 * Creates an animation handler from the supplied constructor delegate and initializes it with the
 * controller, actor and effect data before returning it, so callers receive a ready handler.
 */
using System;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public class HandlersFactory : IHandlersFactory
    {
        public HandlersFactory()
        {
        }

        public BaseAnimationHandler BuildHandler(object controller, object actor, IEffectAnimationData dataObject, Func<BaseAnimationHandler> func)
        {
            BaseAnimationHandler handler = func();
            handler.Initialize(controller, actor, dataObject);
            
            return handler;
        }
    }
}
