/*
 * Builds and drives the battle phase state machine on top of IPhaseService. Initialize clears the
 * service and registers thirteen phase objects, each bound to the same controller. It then
 * registers ten next-phase rules: seven are fixed, and three ask IBattleService about round and
 * battle state. FinishPhase looks up the rule for the current phase, logs the switch and moves to
 * the result. Unity's Update forwards every frame to the current phase's OnUpdate. Initialize
 * registers no next-phase rule for BATTLE_END, ABANDON or TIMEOUT_PVP.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Infrastructure.ErrorReporter.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.App.Battle
{
    public class PhaseController : MonoBehaviour
    {
        [Inject] private IBattleService _battleService;
        [Inject] private IPhaseService _phaseService;
        [Inject] private IErrorReporterService _errorReporterService;
        
        public void Initialize(object controller)
        {
            // Clearing first means Initialize always registers into the service's reset state
            // rather than adding to earlier registrations.
            _phaseService.Reset();
            _phaseService.RegisterPhase((int) Phase.INTRO, new IntroPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.MULLIGAN, new MulliganPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.ROUND_START, new RoundStartPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.PLAYER_DECISION, new PlayerSelectionPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.WAIT_FOR_OPPONENT_ACTIONS, new WaitForOpponentPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.CARDS_PLACEMENT, new CardsPlacementPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.RESOLUTION, new ResolutionPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.ROUND_END, new RoundEndPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.WAVE_END, new WaveEndPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.WAVE_TRANSITION, new WaveTransitionPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.BATTLE_END, new BattleEndPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.ABANDON, new AbandonPhase(), controller);
            _phaseService.RegisterPhase((int) Phase.TIMEOUT_PVP, new TimeoutPvpPhase(), controller);

            // The fixed rules and the three choosers form the loop INTRO, MULLIGAN, ROUND_START,
            // PLAYER_DECISION, WAIT_FOR_OPPONENT_ACTIONS, CARDS_PLACEMENT, then RESOLUTION or back
            // to PLAYER_DECISION, ROUND_END, then ROUND_START or WAVE_END, then WAVE_TRANSITION
            // (back to INTRO) or BATTLE_END.
            _phaseService.RegisterPhaseTransition((int) Phase.INTRO, () => (int) Phase.MULLIGAN);
            _phaseService.RegisterPhaseTransition((int) Phase.MULLIGAN, () => (int) Phase.ROUND_START);
            _phaseService.RegisterPhaseTransition((int) Phase.ROUND_START, () => (int) Phase.PLAYER_DECISION);
            _phaseService.RegisterPhaseTransition((int) Phase.PLAYER_DECISION, () => (int) Phase.WAIT_FOR_OPPONENT_ACTIONS);
            _phaseService.RegisterPhaseTransition((int) Phase.WAIT_FOR_OPPONENT_ACTIONS, () => (int) Phase.CARDS_PLACEMENT);
            // Choosers are registered as methods, not values, so they read battle state each time
            // they are invoked rather than at registration.
            _phaseService.RegisterPhaseTransition((int) Phase.CARDS_PLACEMENT, GetPhaseFromCardsPlacement);
            _phaseService.RegisterPhaseTransition((int) Phase.RESOLUTION, () => (int) Phase.ROUND_END);
            _phaseService.RegisterPhaseTransition((int) Phase.ROUND_END, GetPhaseFromRoundEndResult);
            _phaseService.RegisterPhaseTransition((int) Phase.WAVE_END, GetPhaseFromWaveEndResult);
            _phaseService.RegisterPhaseTransition((int) Phase.WAVE_TRANSITION, () => (int) Phase.INTRO);
        }
        
        public void SwitchPhase(int newPhaseType)
        {
            _phaseService.SwitchPhase(newPhaseType);
        }

        public void FinishPhase()
        {
            // The next phase is derived from the current one through the registered rule, so
            // calling FinishPhase from inside a phase advances the loop by exactly one step.
            int currentPhaseType = _phaseService.GetCurrentPhaseType();
            int nextPhaseType = _phaseService.GetNextPhaseType(currentPhaseType);
            _errorReporterService.ReportMessage("[PhaseController] Switching Phase. Current: " + (Phase)currentPhaseType + ". Next: " + (Phase)nextPhaseType);
            _phaseService.SwitchPhase(nextPhaseType);
        }

        private void Update()
        {
            // There is no current phase before the first switch or after Reset, so the per-frame
            // call is skipped then.
            if (_phaseService.GetCurrentPhase() != null)
                _phaseService.GetCurrentPhase().OnUpdate();
        }
        
        public void Reset()
        {
            _phaseService.Reset();
        }

        public int GetPhaseFromCardsPlacement()
        {
            // While no round result is available, placement loops back to player decision for
            // another pick; once one is available the round resolves.
            if (_battleService.IsRoundResultAvailable())
            {
                return (int) Phase.RESOLUTION;
            }

            return (int) Phase.PLAYER_DECISION;
        }

        public int GetPhaseFromRoundEndResult()
        {
            // An unfinished round starts another round within the same wave; a finished one ends
            // the wave.
            return _battleService.IsRoundFinished() ? (int) Phase.WAVE_END : (int) Phase.ROUND_START;
        }

        public int GetPhaseFromWaveEndResult()
        {
            // After a wave, the battle either ends or transitions to the next wave, which restarts
            // at INTRO.
            return _battleService.DidBattleEnd() ? (int) Phase.BATTLE_END : (int) Phase.WAVE_TRANSITION;
        }
    }
}
