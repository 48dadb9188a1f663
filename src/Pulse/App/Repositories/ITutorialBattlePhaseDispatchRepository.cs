/*
 * Tracks which TutorialBattlePhase values are active and lets callers register separate Action
 * callbacks for the start and the end of each phase, removed again with the same phase and
 * callback pair.
 */
using System;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Repositories
{
    public interface ITutorialBattlePhaseDispatchRepository
    {
        bool IsInPhase(TutorialBattlePhase phaseType);

        void EnterPhase(TutorialBattlePhase phaseType);

        void ExitPhase(TutorialBattlePhase phaseType);

        void RegisterForPhaseStart(TutorialBattlePhase phaseType, Action callback);

        void UnregisterForPhaseStart(TutorialBattlePhase phaseType, Action callback);

        void RegisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback);

        void UnregisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback);
    }
}
