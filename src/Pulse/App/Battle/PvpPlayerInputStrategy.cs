/*
 * Runs timed PvP input. Mulligan and card selection each run a countdown through the inherited
 * timer coroutine. On timeout, a unit is chosen by the base random pick and passed through the
 * normal selection path, and input is blocked briefly if the app was paused near the end of the
 * countdown.
 */
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Battle
{
    public class PvpPlayerInputStrategy : ManualPlayerInputStrategy
    {
        protected override float WaitAfterPauseTime
        {
            get { return PvpConstants.AUTOPLAY_WAIT_AFTER_PAUSE_TIME; }
        }

        /// <summary>
        /// Stopping the selection timer first prevents a manual tap and a timeout from both
        /// selecting a unit.
        /// </summary>
        protected override void OnPlayerSelection(IBattleUnit battleUnit)
        {
            StopAutoSelection();
            base.OnPlayerSelection(battleUnit);
        }

        /// <summary>
        /// Entering selection ends any mulligan timer that is still running.
        /// </summary>
        public override void PrePlayerSelection ()
        {
            StopAutoMulligan ();
        }

        public override void BeginAutoMulligan (bool autoplay)
        {
            StopAutoSelection ();
            StopAutoMulligan ();

            autoMulliganCoroutine = this.BeginAutoActionCoroutine (PvpConstants.TIMEOUT_MULLIGAN_SECONDS, battleController.SetAutoMulliganTimerProgress,
                battleController.PressMulliganButton);

            battleController.StartCoroutine (autoMulliganCoroutine);
        }

        public override void BeginAutoSelection (bool autoplay)
        {
            StopAutoSelection ();
            IBattleState state = battleController.BattleService.GetCurrentBattleState ();
            IGamerBattleTeam playerTeam = state.GetCurrentBattleTeamWithType (BattleConstants.Team.Player);
            // With no available cards, skips the timer and resolves at once; AutoSelectNextUnit
            // then returns null to OnPlayerSelection.
            if (playerTeam.AvailableHandCardsCount <= 0)
            {
                DisableAllCallbacks ();
                this.FinishAutoSelection ();
            }
            else
            {
                autoSelectionCoroutine = this.BeginAutoActionCoroutine (
                    PvpConstants.TIMEOUT_CARD_SELECTION_SECONDS,
                    battleController.SetAutoPlayTimerProgress, 
                    this.FinishAutoSelection
                );

                battleController.StartCoroutine (autoSelectionCoroutine);
            }
        }

        private void FinishAutoSelection()
        {
            this.OnPlayerSelection(this.AutoSelectNextUnit());
        }
    }
}
