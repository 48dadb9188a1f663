/*
 * Runs the battle phase state machine. Phases built by the phase factory are stored by integer
 * type, and each type may have a function that gives the next type. SwitchPhase exits the current
 * phase and enters the new one. 0 is returned both when there is no current phase and when a type
 * has no transition. Reset drops phases, transitions and the current phase so a new set can be
 * registered.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Repositories
{
    using System;
    using System.Collections.Generic;

    using BridaFen.Pulse.Domain.BattleModule.Factories;

    public class PhaseRepository : IPhaseRepository
    {
        private Dictionary<int, AbstractBattlePhase> registeredPhases = new Dictionary<int, AbstractBattlePhase>();
        /// <summary>
        /// The next-phase function is called on every GetNextPhaseType call, so the type it returns
        /// can depend on state at that moment.
        /// </summary>
        public Dictionary<int, Func<int>> registeredPhaseTransitions = new Dictionary<int, Func<int>>();
        private AbstractBattlePhase currentPhase;

        private IPhaseFactory _phaseFactory;

        public PhaseRepository(IPhaseFactory phaseFactory)
        {
            this._phaseFactory = phaseFactory;
        }

        public int GetCurrentPhaseType()
        {
            return currentPhase == null ? 0 : currentPhase.PhaseType;
        }

        public AbstractBattlePhase GetCurrentPhase()
        {
            return currentPhase;
        }

        public int GetNextPhaseType(int currentPhaseType)
        {
            // An unregistered type yields 0 without calling anything.
            if (registeredPhaseTransitions.ContainsKey(currentPhaseType))
            {
                Func<int> nextPhase = registeredPhaseTransitions[currentPhaseType];
                return nextPhase();
            }
            else
            {
                return 0;
            }
        }

        public AbstractBattlePhase GetPhaseHandler(int phaseType)
        {
            AbstractBattlePhase phase = null;

            this.registeredPhases.TryGetValue(phaseType, out phase);

            return phase;
        }

        public void RegisterPhase(int phaseType, AbstractBattlePhase phaseInstance, object parentController)
        {
            // The phase is built and initialized before the duplicate check, so registering a type
            // twice still initializes the second instance while the first one is kept.
            phaseInstance = _phaseFactory.BuildPhase(phaseType, phaseInstance, parentController);
            phaseInstance.InitializesBattlePhase();

            if (!registeredPhases.ContainsKey(phaseType))
            {
                registeredPhases.Add(phaseType, phaseInstance);
            }
        }

        public void RegisterPhaseTransition(int phaseType, Func<int> nextPhase)
        {
            // The first transition registered for a type wins, and later ones are ignored.
            if (!registeredPhaseTransitions.ContainsKey(phaseType))
            {
                registeredPhaseTransitions.Add(phaseType, nextPhase);
            }
        }

        public void SwitchPhase(int newPhaseType)
        {
            // Exit runs before the new phase is looked up, so for an unregistered type the old
            // phase has exited yet stays current and is not entered again.
            if (this.currentPhase != null)
            {
                this.currentPhase.OnExitPhase();
            }

            AbstractBattlePhase phaseInstance = this.GetPhaseHandler(newPhaseType);

            if (phaseInstance != null)
            {
                this.currentPhase = phaseInstance;
                // The timer is zeroed before OnEnterPhase, so entry code sees a fresh time in
                // phase.
                this.currentPhase.TimeInPhase = 0;
                this.currentPhase.OnEnterPhase();
            }
        }

        public void Reset()
        {
            // After Reset, GetCurrentPhaseType returns 0 and SwitchPhase finds nothing until
            // phases are registered again.
            this.currentPhase = null;

            this.registeredPhases.Clear();
            this.registeredPhaseTransitions.Clear();

            this.registeredPhases = null;
            this.registeredPhaseTransitions = null;

            this.registeredPhases = new Dictionary<int, AbstractBattlePhase>();
            this.registeredPhaseTransitions = new Dictionary<int, Func<int>>();
        }
    }
}
