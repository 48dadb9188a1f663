/*
 * Passes tutorial battle phase queries, phase entry and exit, and per-phase start and end callback
 * registration straight through to ITutorialBattlePhaseDispatchRepository. The repository keeps
 * all phase state.
 */
using System;
using BridaFen.Pulse.App.Repositories;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Services
{
    public class TutorialBattlePhaseDispatchService : ITutorialBattlePhaseDispatchService
    {
        private ITutorialBattlePhaseDispatchRepository _tutorialBattlePhaseDispatchRepository;
        public TutorialBattlePhaseDispatchService(ITutorialBattlePhaseDispatchRepository tutorialBattlePhaseDispatchRepository)
        {
            // There is no null check, so a missing repository shows up as a NullReferenceException
            // on the first forwarded call.
            _tutorialBattlePhaseDispatchRepository = tutorialBattlePhaseDispatchRepository;
        }
        
        public bool IsInPhase(TutorialBattlePhase phaseType)
        {
            return _tutorialBattlePhaseDispatchRepository.IsInPhase(phaseType);
        }

        public void EnterPhase(TutorialBattlePhase phaseType)
        {
            _tutorialBattlePhaseDispatchRepository.EnterPhase(phaseType);
        }

        public void ExitPhase(TutorialBattlePhase phaseType)
        {
            _tutorialBattlePhaseDispatchRepository.ExitPhase(phaseType);
        }
        
        /// <summary>
        /// Start and end registrations are separate calls, so a callback wanted for both must be
        /// registered and unregistered through both pairs.
        /// </summary>
        public void RegisterForPhaseStart(TutorialBattlePhase phaseType, Action callback) {
            _tutorialBattlePhaseDispatchRepository.RegisterForPhaseStart(phaseType, callback);
        }
        
        public void UnregisterForPhaseStart(TutorialBattlePhase phaseType, Action callback) {
            _tutorialBattlePhaseDispatchRepository.UnregisterForPhaseStart(phaseType, callback);
        }        
    
        public void RegisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback) {
            _tutorialBattlePhaseDispatchRepository.RegisterForPhaseEnd(phaseType, callback);
        }
    
        public void UnregisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback) {
            _tutorialBattlePhaseDispatchRepository.UnregisterForPhaseEnd(phaseType, callback);
        }
    }
}
