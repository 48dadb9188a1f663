/*
 * Reacts to PvP events on the battle-prep scene by calling its BattlePrepSceneController. It shows
 * the found opponent, cancels, shows localized timeout or sudden-end popups and passes errors on.
 * A successful match also schedules the switch to the battle scene after a fixed wait.
 */
using System.Collections;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.Domain.PvpModule.Constants;

namespace BridaFen.Pulse.App.Pvp
{
    public class BattlePrepScenePvpEventHandler : AbstractPvpEventHandler<BattlePrepSceneController>
    {
        #region - Overridden Functions -

        public override void OnMatchingSuccess(IPvpBattleSession pvpBattleSession)
        {
            // The enemy channel is chosen relative to the current gamer's id.
            IPvpChannel channel = pvpBattleSession.GetEnemyChannel(Controller.CurrentGamer.Id);
            Controller.SetPvpFound(channel);

            // The delay coroutine runs on the controller, so it stops if that component is
            // disabled or destroyed before the wait ends.
            StartCoroutine(StartBattleCoroutine());
        }

        public override void OnMatchingCancel()
        {
            Controller.SetPvpCancelled();
        }

        public override void OnTimeout()
        {
            Controller.ShowErrorPopup(Controller.LocalizationService.GetStringForKey("pvp_timeout_error_title"), Controller.LocalizationService.GetStringForKey("pvp_timeout_error_desc"));
        }

        public override void OnEndGame(IPvpBattleSessionLong pvpBattleSessionLong)
        {
            Controller.ShowErrorPopup(Controller.LocalizationService.GetStringForKey("pvp_sudden_end_title"), Controller.LocalizationService.GetStringForKey("pvp_sudden_end_desc"));
        }

        public override void OnError(IErrors error)
        {
            Controller.ProcessError(error);
        }

        #endregion

        #region - Private Functions -

        private IEnumerator StartBattleCoroutine()
        {
            yield return new WaitForSeconds(PvpConstants.GO_TO_BATTLE_WAIT_TIME);
            Controller.GoToBattleScene();
        }

        #endregion
    }
}
