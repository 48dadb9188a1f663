/*
 * Waits one second after the phase is entered and then tells the controller the phase is finished;
 * the wait runs as a coroutine on the controller, and exiting does nothing.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.BattleModule;

namespace BridaFen.Pulse.App.Controllers
{
    public class BattleActionPhase : AbstractMonoBehaviourBattlePhase<Battle.BattleController>
    {
        public override void OnEnterPhase()
        {
            StartCoroutine(StartupSequence());
        }

        public override void OnExitPhase()
        {
        }

        #region # Coroutines

        private System.Collections.IEnumerator StartupSequence()
        {
            yield return new WaitForSeconds(1f);

            Controller.FinishPhase();
        }
        #endregion
    }
}
