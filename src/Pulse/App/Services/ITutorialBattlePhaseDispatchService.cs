using System;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

namespace BridaFen.Pulse.App.Services
{
    /// <summary>
    /// Service-level tutorial phases. Register and unregister calls must use the same delegate
    /// instance so they pair up.
    /// </summary>
    public interface ITutorialBattlePhaseDispatchService
    {
        bool IsInPhase(TutorialBattlePhase phaseType);

        void EnterPhase(TutorialBattlePhase phaseType);

        void ExitPhase(TutorialBattlePhase phaseType);

        void RegisterForPhaseStart(TutorialBattlePhase phaseType, Action callback);

        void UnregisterForPhaseStart(TutorialBattlePhase phaseType, Action callback);

        void RegisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback);

        void UnregisterForPhaseEnd(TutorialBattlePhase phaseType, Action callback);

        /// <summary>
        /// No tutorial phase waits for a unit dealt into the hand, so there is nothing to dispatch.
        /// </summary>
        void OnNewUnitInHand(IBattleUnit battleUnit) { }
    }
}
