/*
 * Fronts a battle phase state machine kept in IPhaseRepository. Phases are registered as instances
 * under integer type ids along with a parent controller, and transitions are registered as
 * functions that return the next phase type. Callers can then read the current phase, ask for the
 * next type, switch phases or reset. Every method forwards to the repository with no added logic.
 */
using System;

using BridaFen.Pulse.Domain.BattleModule.Repositories;

namespace BridaFen.Pulse.Domain.BattleModule.Services 
{
    public class PhaseService : IPhaseService 
	{
		private IPhaseRepository _phaseRepository;
        public PhaseService(IPhaseRepository phaseRepository) 
		{
			if(phaseRepository == null) 
			{
				throw new ArgumentNullException("phaseRepository == null");
			}
			_phaseRepository = phaseRepository;
        }
        
        #region IPhaseService implementation
		
		public int GetCurrentPhaseType()
		{
            return _phaseRepository.GetCurrentPhaseType();
		}

        public AbstractBattlePhase GetCurrentPhase()
        {
            return _phaseRepository.GetCurrentPhase();
        }

        public int GetNextPhaseType(int phaseType)
        {
            return _phaseRepository.GetNextPhaseType(phaseType);
        }
		
		public void RegisterPhase(int phaseType, AbstractBattlePhase phaseInstance, object parentController)
		{
			_phaseRepository.RegisterPhase(phaseType, phaseInstance, parentController);
		}
		
		/// <summary>
		/// Because nextPhase is a Func, the next type can be computed each time it is invoked
		/// rather than fixed at registration.
		/// </summary>
		public void RegisterPhaseTransition(int phaseType, Func<int> nextPhase)
		{
			_phaseRepository.RegisterPhaseTransition(phaseType, nextPhase);
		}
		
		public void SwitchPhase(int newPhaseType)
		{
            _phaseRepository.SwitchPhase(newPhaseType);
		}
		
		public void Reset()
		{
			_phaseRepository.Reset();
		}

        #endregion
    }
}
