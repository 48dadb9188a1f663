/*
 * Lets battle code register animation handler functions under a long id, get a handler by that id
 * for a given controller, actor and effect data, and clear all registrations. Every call forwards
 * unchanged to IHandlersRepository. The class holds no state beyond that required repository.
 */
using System;

using UnityEngine;

using BridaFen.Pulse.Domain.BattleModule.Aggregates;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Repositories;
using BridaFen.Pulse.Domain.BattleModule.Services;

namespace BridaFen.Pulse.Domain.BattleModule.Services 
{
    public class HandlersService : IHandlersService 
	{
		private IHandlersRepository _handlersRepository;
        public HandlersService(IHandlersRepository handlersRepository) 
		{
			if(handlersRepository == null) 
			{
				throw new ArgumentNullException("handlersRepository == null");
			}
			_handlersRepository = handlersRepository;
        }
        
        #region IHandlersService implementation
		
		public void RegisterNewAnimationHandler(long animationHandlerId, Func<BaseAnimationHandler> function)
		{
			_handlersRepository.RegisterNewAnimationHandler(animationHandlerId, function);
		}
		
		/// <summary>
		/// The controller and actor are typed only as object here and go to the repository together
		/// with the id and data unchanged.
		/// </summary>
		public BaseAnimationHandler GetAnimationHandlerById(long animationHandlerId, System.Object controller, System.Object actor, IEffectAnimationData dataObject)
		{
			return _handlersRepository.GetAnimationHandlerById(animationHandlerId, controller, actor, dataObject);
		}
		
		public void ClearRegisteredHandlers()
		{
			_handlersRepository.ClearRegisteredHandlers();
		}

        #endregion
    }
}
