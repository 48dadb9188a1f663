/*
 * Sets the pile for the wave transition, syncs the client round index and finishes the phase at
 * once; PhaseController's rule sends WAVE_TRANSITION to INTRO.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using UnityEngine;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using DG.Tweening;
using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.App.Controllers
{
    public class WaveTransitionPhase : AbstractMonoBehaviourBattlePhase<BattleController>
    {
        private BattleDeckController playerDeckController;

        public override void OnEnterPhase()
        {
            // Set Pile in deck controller
            Controller.SetPileForWaveTransition();
            
            // Get new rounds.
            Controller.BattleService.SyncClientRoundIndex();

            PlayWaveTransitionAnimation();
        }
        
        private void PlayWaveTransitionAnimation()
        {
            // No animation runs here; the phase ends within OnEnterPhase.
            Controller.FinishPhase();
        }
    }
}
