/*
 * Registers animation handler creation functions under a long id, the same type as
 * IEffectAnimationData.PrimitiveSkillAnimationHandlerId. It asks for a handler by id with the same
 * controller, actor and data arguments that IHandlersFactory.BuildHandler takes.
 */
using System;
using BridaFen.Pulse.Domain.BattleModule.Aggregates;

namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    /// <summary>
    /// Repository dealing with animation handlers
    /// </summary>
    public interface IHandlersRepository
    {
        #region animation handler list
        void RegisterNewAnimationHandler(long animationHandlerId, Func<BaseAnimationHandler> function);
        BaseAnimationHandler GetAnimationHandlerById(long animationHandlerId, object controller, object actor, IEffectAnimationData dataObject);
        void ClearRegisteredHandlers();
        #endregion
    }
}
