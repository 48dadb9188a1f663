/*
 * Abstract base for behaviour that varies by battle type. The battle controller asks one strategy
 * object how to set up the HUD, the player's pile, the mulligan view, input mode, exit navigation
 * and the result popup, and each concrete subclass answers for PVE or one PVP flavour. Every
 * member reaches the game through the stored BattleController, so SetBattleController must run
 * before any other call. BattleStrategyController makes that call each time it hands a strategy
 * out. GoToBattlePrep is the one shared navigation step, and subclasses may redirect it.
 */
using System.Collections;
using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.PopupControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.HintModule.Constants;
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.App.Battle
{
    public abstract class BaseBattleControllerStrategy
    {
        /// <summary>
        /// Set only through SetBattleController and null until then, so members called before it
        /// would dereference null.
        /// </summary>
        protected BattleController battleController;

        public void SetBattleController(BattleController battleController)
        {
            this.battleController = battleController;
        }

        public abstract void SetWaveText();
        public abstract void SetPileForSelection();
        public abstract void SetPlayerPileState(bool state);
        public abstract void SetPileForMulliganInit();
        public abstract void SetPileForMulliganMiddle();
        public abstract void SetPileForMulliganEnd();
        public abstract void SetPileForWaveTransition();
        public abstract void UpdateWinningTeamMessageAfterMulligan();
        public abstract void UpdateTeamSpeedsBeforeMulligan(int playerSpeed, int enemySpeed);
        public abstract void UpdateTeamSpeedsAfterMulligan(int playerSpeed, int enemySpeed);
        public abstract void SetPauseButtonState(bool state);
        public abstract void SetAutoplayToggleVisible(bool visible);
        public abstract void SetForfeitToggleVisible(bool visible);
        public abstract void SetEmoticonsVisible(bool visible);
        public abstract void SetOpponentInfoVisible(bool visible);
        public abstract void SetOpponentInfo(string nickname, bool isLive);
        public abstract void SetOpponentThinking(bool value);
        public abstract void SetAutoPlayTimerVisible(bool visible);
        public abstract void SetAutoMulliganTimerVisible(bool visible, bool autoplay);
        public abstract void SetAutoPlayTimerProgress(float currentDuration, float totalDuration);
        public abstract void SetAutoMulliganTimerProgress(float currentDuration, float totalDuration);
        /// <summary>
        /// Tells the caller whether the opposing side takes part in the mulligan; PVE answers false
        /// and PVP answers true.
        /// </summary>
        public abstract bool EnemyCanDoMulligan();
        public abstract void ExitBattle(ActionsAfterResultPopup finalAction, HintConstants.HintActionType hintActionType);
        public abstract void KickoutStage();
        public abstract void SetCurrentInputStrategyType();
        public abstract void SetMulliganBattleProgressControllerState(bool state);
        public abstract void SetBattleProgressControllerState(bool state);
        public abstract void UpdateMulliganBattleProgressController();
        public abstract void UpdateBattleProgressController();
        /// <summary>
        /// Returns the result popup's coroutine instead of running it, so the caller decides when
        /// to start it. Only the PVE version uses eventType.
        /// </summary>
        public abstract IEnumerator InitBattleResultPhase(StageConstants.StageEventType eventType);

        protected void GoToHint(HintConstants.HintActionType hintActionType)
        {
        }
        /// <summary>
        /// Pops the navigation stack back to the battle preparation scene behind a full-screen
        /// loading screen. The guild war strategy overrides this to pop to its own scene instead.
        /// </summary>
        protected virtual void GoToBattlePrep()
        {
            battleController.ScreenNavigationService.PopUntil(
                "BattlePrepScene",
                LoadingType.FullScreen
            );
        }
    }
}
