/*
 * Configures an existing phase object rather than creating one: the parent controller and phase
 * type are set, and the same instance is returned.
 */
using BridaFen.Pulse.Domain.BattleModule;
using UnityEngine;

namespace BridaFen.Pulse.Domain.BattleModule.Factories
{
    public class PhaseFactory : IPhaseFactory
    {
        public PhaseFactory()
        {
        }
        
        public AbstractBattlePhase BuildPhase(int phaseType, AbstractBattlePhase abstractPhase, object parentController)
        {
            abstractPhase.SetPhaseController(parentController);
            abstractPhase.PhaseType = phaseType;
            
            return abstractPhase;
        }
    }
}
