/*
 * Shared behaviour of the ranked, unranked and guild war PVP strategies, leaving only the result
 * phase to each subclass. The HUD is the reverse of PVE: the pause button, autoplay toggle and
 * star progress are forced hidden, while forfeit, emoticons, opponent info, opponent thinking and
 * the autoplay timer follow the caller. The player's pile is shown, without its size counter, only
 * in the mulligan steps of a wave that is not the last. Leaving the battle refreshes the battle
 * state through a request before navigating back.
 */
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule.Constants;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public abstract class PvpBattleControllerStrategy : BaseBattleControllerStrategy
    {
        public override void SetWaveText()
        {
            battleController.BattleUIController.SetWaveText("loc_pvp_wave");
        }

        /// <summary>
        /// The pile is driven only by the selection and mulligan hooks, so this and
        /// SetPileForWaveTransition do nothing.
        /// </summary>
        public override void SetPlayerPileState(bool state)
        {
        }

        public override void SetPauseButtonState(bool state)
        {
            battleController.BattleUIController.SetPauseButtonVisible(false);
        }

        public override void SetAutoplayToggleVisible(bool state)
        {
            battleController.BattleUIController.SetAutoplayToggleVisible(false);
        }

        public override void SetForfeitToggleVisible(bool state)
        {
            battleController.BattleUIController.SetForfeitToggleVisible(state);
        }

        public override void SetEmoticonsVisible(bool visible)
        {
            battleController.BattleUIController.SetEmoticonsVisible(visible);
        }

        public override void SetOpponentInfoVisible(bool visible)
        {
            battleController.BattleUIController.SetOpponentInfoVisible(visible);
        }

        public override void SetOpponentInfo(string nickname, bool isLive)
        {
            battleController.BattleUIController.SetOpponentInfo(nickname, isLive);
        }

        public override void SetOpponentThinking(bool value)
        {
            battleController.BattleUIController.SetOpponentThinking(value);
        }

        public override void SetAutoPlayTimerVisible(bool state)
        {
            battleController.BattleUIController.SetAutoPlayTimerVisible(state);
        }

        public override void SetAutoPlayTimerProgress(float currentDuration, float totalDuration)
        {
            battleController.BattleUIController.SetAutoPlayTimerProgress(currentDuration, totalDuration);
        }

        /// <summary>
        /// Always passes autoplay as true to the timer, whatever the caller's autoplay flag;
        /// visible still passes through.
        /// </summary>
        public override void SetAutoMulliganTimerVisible(bool visible, bool autoplay)
        {
            battleController.BattleUIController.SetAutoMulliganTimerVisible(visible, true);
            battleController.BattleUIController.SetMulliganLineDividerVisible(false); // For PVP combat, the timer overwrite the divider
        }

        public override void SetAutoMulliganTimerProgress(float currentDuration, float totalDuration)
        {
            battleController.BattleUIController.SetAutoMulliganTimerProgress(currentDuration, totalDuration);
        }

        public override void SetPileForSelection()
        {
            HidePlayerPile();
        }

        /// <summary>
        /// On the last wave the pile stays hidden at both the start and the middle of the mulligan;
        /// on earlier waves it is shown.
        /// </summary>
        public override void SetPileForMulliganInit()
        {
            if (battleController.BattleService.GetCurrentBattleHandler().IsLastWave)
            {
                HidePlayerPile();
            }
            else
            {
                ShowPlayerPile();
            }
        }

        public override void SetPileForMulliganMiddle()
        {
            if (battleController.BattleService.GetCurrentBattleHandler().IsLastWave)
            {
                HidePlayerPile();
            }
            else
            {
                ShowPlayerPile();
            }
        }

        public override void SetPileForMulliganEnd()
        {
            HidePlayerPile();
        }

        public override void SetPileForWaveTransition()
        {
        }

        /// <summary>
        /// Shows only the player's speed and hides the winning message. Both speeds and the message
        /// appear later through the after-mulligan calls.
        /// </summary>
        public override void UpdateTeamSpeedsBeforeMulligan(int playerSpeed, int enemySpeed)
        {
            battleController.MulliganPhaseViewController.UpdatePlayerValues(playerSpeed);
            battleController.MulliganPhaseViewController.HideWinningTeamMessage();
        }

        public override void UpdateWinningTeamMessageAfterMulligan()
        {
            battleController.MulliganPhaseViewController.UpdateWinningTeamMessage(true);
        }

        public override void UpdateTeamSpeedsAfterMulligan(int playerSpeed, int enemySpeed)
        {
            battleController.MulliganPhaseViewController.UpdateValues(playerSpeed, enemySpeed);
        }

        /// <summary>
        /// Leaves straight for home with a null argument, without the battle handler kickout
        /// request that the PVE strategy sends.
        /// </summary>
        public override void KickoutStage()
        {
            battleController.ExitToHome(null);
        }

        /// <summary>
        /// Only Hint skips the refresh. Every other action, including None and Replay, refreshes
        /// the battle state and then calls GoToBattlePrep, which subclasses may redirect.
        /// </summary>
        public override void ExitBattle(ActionsAfterResultPopup finalAction, HintConstants.HintActionType hintActionType)
        {
            switch (finalAction)
            {
                case ActionsAfterResultPopup.Hint:
                    GoToHint(hintActionType);
                    break;

                default:
                    RefreshPvp(GoToBattlePrep);
                    break;
            }
        }

        /// <summary>
        /// Wraps the refresh request in a full-screen loading screen. On success, doneCb runs
        /// before loading stops with the Ids system type, so navigation starts behind the loading
        /// screen. On failure, loading stops with All, the error goes to ProcessError, and doneCb
        /// never runs.
        /// </summary>
        private void RefreshPvp(System.Action doneCb)
        {
            var loadingType = LoadingType.FullScreen;
            battleController.LoadingService.StartLoading(loadingType);

            battleController.RefreshBattleState<BaseResponse>(resp =>
            {
                doneCb();
                battleController.LoadingService.StopLoading(loadingType, LoadingSystemType.Ids);
            },
            error =>
            {
                battleController.LoadingService.StopLoading(loadingType, LoadingSystemType.All);
                battleController.ProcessError(error);
            });
        }

        public override void SetCurrentInputStrategyType()
        {
            battleController.CurrentInputStrategyType = InputStrategyType.PVP;
        }

        public override bool EnemyCanDoMulligan()
        {
            return true;
        }

        /// <summary>
        /// Shows the pile with its size counter disabled, the reverse of the PVE helper.
        /// </summary>
        private void ShowPlayerPile()
        {
            var playerDeckController = battleController.GetDeckController(BattleConstants.Team.Player);
            playerDeckController.SetPileSizeEnabled(false);
            playerDeckController.ShowPile();
        }

        private void HidePlayerPile()
        {
            var playerDeckController = battleController.GetDeckController(BattleConstants.Team.Player);
            playerDeckController.HidePile();
        }

        /// <summary>
        /// Progress views are always hidden in PVP, whatever state is, and the two update hooks
        /// below do nothing.
        /// </summary>
        public override void SetMulliganBattleProgressControllerState(bool state)
        {
            battleController.MulliganPhaseViewController.SetBattleProgressControllerState(false);
        }

        public override void SetBattleProgressControllerState(bool state)
        {
            battleController.BattleUIController.SetBattleProgressControllerState(false);
        }

        public override void UpdateMulliganBattleProgressController()
        {
        }

        public override void UpdateBattleProgressController()
        {
        }
    }
}
