/*
 * PVE strategy, also registered for tutorial and test battles. It shows the player's pile with its
 * size counter, keeps the autoplay toggle on, hides every opponent-facing PVP widget and drives
 * the star progress views. Several overrides ignore their arguments and force a fixed visibility,
 * and the opponent and autoplay-timer hooks do nothing, so callers can invoke them the same way
 * for any battle type. Exiting closes the tutorial phase bookkeeping and then navigates to the
 * world map, a campaign list or battle preparation, depending on the chosen action and what is on
 * the scene stack.
 */
using System.Collections;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.StageModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Constants;
using BridaFen.Pulse.Domain.TutorialModule.Enums;
using UnityEngine;

namespace BridaFen.Pulse.App.Battle
{
    public class PveBattleControllerStrategy : BaseBattleControllerStrategy
    {
        public override void SetWaveText()
        {
            battleController.BattleUIController.SetWaveText("loc_generic_wave");
        }

        public override void SetPauseButtonState(bool state)
        {
            battleController.BattleUIController.SetPauseButtonVisible(state);
        }

        /// <summary>
        /// The visible argument is ignored; this strategy always shows the toggle.
        /// </summary>
        public override void SetAutoplayToggleVisible(bool visible)
        {
            battleController.BattleUIController.SetAutoplayToggleVisible(true);
        }

        /// <summary>
        /// Forfeit, emoticons, opponent info and the autoplay timer are always hidden here,
        /// whatever the argument.
        /// </summary>
        public override void SetForfeitToggleVisible(bool visible)
        {
            battleController.BattleUIController.SetForfeitToggleVisible(false);
        }

        public override void SetEmoticonsVisible(bool visible)
        {
            battleController.BattleUIController.SetEmoticonsVisible(false);
        }

        public override void SetOpponentInfoVisible(bool visible)
        {
            battleController.BattleUIController.SetOpponentInfoVisible(false);
        }

        public override void SetOpponentInfo(string nickname, bool isLive)
        {
        }

        public override void SetOpponentThinking(bool value)
        {
        }

        public override void SetAutoPlayTimerVisible(bool visible)
        {
            battleController.BattleUIController.SetAutoPlayTimerVisible(false);
        }

        public override void SetAutoPlayTimerProgress(float currentDuration, float totalDuration)
        {
        }

        /// <summary>
        /// Only autoplay decides the divider: it is shown when autoplay is false and hidden when
        /// autoplay is true, whatever visible is.
        /// </summary>
        public override void SetAutoMulliganTimerVisible(bool visible, bool autoplay)
        {
            battleController.BattleUIController.SetAutoMulliganTimerVisible(visible, autoplay);
            battleController.BattleUIController.SetMulliganLineDividerVisible(!autoplay); // The divider override won't show when auto mulligan is visible
        }

        public override void SetAutoMulliganTimerProgress(float currentDuration, float totalDuration)
        {
            battleController.BattleUIController.SetAutoMulliganTimerProgress(currentDuration, totalDuration);
        }

        public override void SetPileForSelection()
        {
            ShowPlayerPile();
        }

        /// <summary>
        /// Does nothing when no player deck controller is found; otherwise it shows or hides the
        /// pile to match state.
        /// </summary>
        public override void SetPlayerPileState(bool state)
        {
            var deckController = battleController.GetDeckController(BattleConstants.Team.Player);

            if(deckController != null)
            {
                if (state)
                {
                    deckController.ShowPile();
                }
                else
                {
                    deckController.HidePile();
                }
            }
        }

        /// <summary>
        /// Selection, mulligan start and mulligan middle all show the pile with its size counter.
        /// Mulligan end leaves the pile as it is, and wave transition hides it.
        /// </summary>
        public override void SetPileForMulliganInit()
        {
            ShowPlayerPile();
        }

        public override void SetPileForMulliganMiddle()
        {
            ShowPlayerPile();
        }

        public override void SetPileForMulliganEnd()
        {
        }

        public override void SetPileForWaveTransition()
        {
            HidePlayerPile();
        }

        /// <summary>
        /// Shows both speeds at once and sets the winning message with false.
        /// UpdateWinningTeamMessageAfterMulligan later sets it with true, so this call is expected
        /// to come first.
        /// </summary>
        public override void UpdateTeamSpeedsBeforeMulligan(int playerSpeed, int enemySpeed)
        {
            battleController.MulliganPhaseViewController.UpdateValues(playerSpeed, enemySpeed);
            battleController.MulliganPhaseViewController.UpdateWinningTeamMessage(false);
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
        /// The enemy never mulligans in PVE.
        /// </summary>
        public override bool EnemyCanDoMulligan()
        {
            return false;
        }

        /// <summary>
        /// Asks the battle handler to kick out the battle and passes ExitToHome as the completion
        /// callback, so leaving for home waits for that request's response.
        /// </summary>
        public override void KickoutStage()
        {
            battleController.GetCurrentBattleHandler().KickoutBattle<BaseResponse>(battleController.ExitToHome);
        }

        /// <summary>
        /// The tutorial sequence is completed and the BATTLE_EXIT phase entered before anything
        /// else. ExitPhase runs on both the early-return tutorial path and the normal path, so the
        /// phase is closed either way. While a tutorial is running, no navigation happens.
        /// </summary>
        public override void ExitBattle(ActionsAfterResultPopup finalAction, HintConstants.HintActionType hintActionType)
        {
            battleController.TutorialService.TutorialController.CompleteSequence();
            battleController.TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.BATTLE_EXIT);

            if (battleController.TutorialService.IsRunningTutorial)
            {
                battleController.TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.BATTLE_EXIT);
                return;
            }
            switch (finalAction)
            {
                // None, like any action not listed, falls back to the map.
                case ActionsAfterResultPopup.None:
                case ActionsAfterResultPopup.GoToMap:
                    GoToMap();
                    break;

                case ActionsAfterResultPopup.Hint:
                    GoToHint(hintActionType);
                    break;

                case ActionsAfterResultPopup.NextStage:
                    // Already on next stage battle prep
                    break;

                // Replay pops back to BattlePrepScene through the base GoToBattlePrep.
                case ActionsAfterResultPopup.Replay:
                    GoToBattlePrep();
                    break;
                default:
                    GoToMap();
                    break;
            }

            battleController.TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.BATTLE_EXIT);
        }

        /// <summary>
        /// Works in two stages. First it sets the world map state: a cleared region may queue the
        /// rate-game popup (not during a tutorial or in the tutorial region), checks
        /// region-complete achievements, and targets the region map, or the special campaigns list
        /// when there is no region map; an uncleared region targets the stage map. Then it
        /// navigates. For example, with WorldScene on the stack but no WorldMapScene, it pops to
        /// WorldScene and pushes a fresh WorldMapScene request.
        /// </summary>
        private void GoToMap()
        {
            // True only when WorldMapScene is not yet on the stack and so would have to be pushed
            // again.
            bool shouldPopWorldScene = !battleController.ScreenNavigationService.IsSceneInStack("WorldMapScene");
            string destinationSceneName = "WorldMapScene";

            if (battleController.RegionIsClear)
            {
                if (!battleController.TutorialService.IsRunningTutorial && battleController.WorldMapService.CurrentRegion.RegionId != TutorialConstants.TutorialRegionId)
                {
                    battleController.RateGameService.OpenRateGamePopupOnNextScene();
                }

                if (battleController.WorldMapService.noRegionMap)
                {
                    // Pop world scene from stack and pop up SpecialCampaignListScene on the stack and navigate
                    shouldPopWorldScene = false;
                    destinationSceneName = "SpecialCampaignsListScene";
                }
                else
                {
                    battleController.WorldMapService.CurrentState = WorldMapState.RegionMap;
                }

                battleController.StoreAchievementService.CheckRegionCompleteAchievements();
            }
            else
            {
                battleController.WorldMapService.CurrentState = WorldMapState.StageMap;
            }

            // A fresh WorldMapScene can only be pushed on top of a stacked WorldScene; otherwise
            // the code pops to the destination if it is stacked.
            if (shouldPopWorldScene && battleController.ScreenNavigationService.IsSceneInStack("WorldScene"))
            {
                var worldSceneRequestModel =
                    battleController.SceneRequestService.BuildSceneRequestModel<WorldMapSceneRequestModel>("WorldMapScene");

                battleController.ScreenNavigationService.PopUntilAndPush("WorldScene", worldSceneRequestModel, LoadingType.FullScreen);
            }
            else if (battleController.ScreenNavigationService.IsSceneInStack(destinationSceneName))
            {
                battleController.ScreenNavigationService.PopUntil(destinationSceneName, LoadingType.FullScreen);
            }
            else
            {
                // Reached when neither WorldScene nor the destination is available on the stack,
                // leaving nothing to pop back to.
                battleController.ErrorController.Restart();
            }
        }

        public override void SetCurrentInputStrategyType()
        {
            battleController.CurrentInputStrategyType = InputStrategyType.PVE;
        }

        private void FinishAutoSelection()
        {
        }

        /// <summary>
        /// Enables the pile size counter before showing the pile; the PVP version of this helper
        /// disables it instead.
        /// </summary>
        private void ShowPlayerPile()
        {
            var playerDeckController = battleController.GetDeckController(BattleConstants.Team.Player);
            playerDeckController.SetPileSizeEnabled(true);
            playerDeckController.ShowPile();
        }

        private void HidePlayerPile()
        {
            var playerDeckController = battleController.GetDeckController(BattleConstants.Team.Player);
            playerDeckController.HidePile();
        }

        /// <summary>
        /// These progress hooks forward the caller's request here, whereas the PVP strategy forces
        /// the views hidden and skips their updates.
        /// </summary>
        public override void SetMulliganBattleProgressControllerState(bool state)
        {
            battleController.MulliganPhaseViewController.SetBattleProgressControllerState(state);
        }

        public override void SetBattleProgressControllerState(bool state)
        {
            battleController.BattleUIController.SetBattleProgressControllerState(state);
        }

        public override void UpdateMulliganBattleProgressController()
        {
            battleController.MulliganPhaseViewController.UpdateBattleProgress();
        }

        public override void UpdateBattleProgressController()
        {
            battleController.BattleUIController.UpdateBattleProgress();
        }
        /// <summary>
        /// The only strategy that passes eventType on: it opens the stage event phase of the result
        /// popup with animation.
        /// </summary>
        public override IEnumerator InitBattleResultPhase(StageConstants.StageEventType eventType)
        {
            return battleController.CurrentBattleResultPopupController.InitStageEventPhase(eventType, animated: true);
        }
    }
}
