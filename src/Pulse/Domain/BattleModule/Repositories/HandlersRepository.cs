/*
 * Maps numeric ids to functions that create animation handlers. On request, the function chosen by
 * id goes to the handlers factory together with a controller, an actor and the effect data, and
 * the factory builds the handler. Registration keeps the first function per id, and
 * ClearRegisteredHandlers empties the map.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    using BridaFen.Pulse.Domain.BattleModule.Aggregates;
    using BridaFen.Pulse.Domain.BattleModule.Factories;    
    using System;
    using System.Collections.Generic;

    public class HandlersRepository : IHandlersRepository
    {
        private Dictionary<long, Func<BaseAnimationHandler>> registeredAnimationHandlers = new Dictionary<long, Func<BaseAnimationHandler>>();

        private IHandlersFactory _handlersFactory;

        public HandlersRepository(IHandlersFactory handlersFactory)
        {
            this._handlersFactory = handlersFactory;
        }

        public void RegisterNewAnimationHandler(long animationHandlerId, Func<BaseAnimationHandler> function)
        {
            // A second registration for the same id is ignored, so the first function stays in
            // place.
            if (registeredAnimationHandlers.ContainsKey(animationHandlerId))
            {
                return;
            }
            else
            {
                registeredAnimationHandlers[animationHandlerId] = function;
            }
        }

        public BaseAnimationHandler GetAnimationHandlerById(long animationHandlerId, Object controller, object actor, IEffectAnimationData dataObject)
        {
            // An unknown id returns null rather than throwing, so callers must check the result.
            if (!registeredAnimationHandlers.ContainsKey(animationHandlerId))
            {
                return null;
            }

            // The factory receives the creation function rather than an instance, along with the
            // objects the handler is built around.
            return _handlersFactory.BuildHandler(controller,actor, dataObject, registeredAnimationHandlers[animationHandlerId]);
        }

        public void ClearRegisteredHandlers()
        {
            // Afterwards every id is unknown until handlers are registered again.
            registeredAnimationHandlers.Clear();
        }
    }
}
