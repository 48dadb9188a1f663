/*
 * Battle preparation behaviour shared by PvP modes, driving a BattlePrepSceneController through
 * battlePrepController. Initialize sets up the PvP event handler, titles, button text and class
 * boost for the current season, and subclasses choose the energy display through SetEnergy.
 * Pressing battle moves the screen into the finding state and asks the PvP service to start
 * matchmaking. Backing out either pops the scene stack or cancels a search, and GoToBattleScene
 * pushes the battle scene with the battle type stored by the constructor.
 */
using System.Collections;

using BridaFen.Pulse.App.Common.SceneModelRequests;
using BridaFen.Pulse.App.Controllers.SceneControllers;
using BridaFen.Pulse.App.LoadingModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.Services;
using BridaFen.Pulse.Domain.ClassBoostModule.Services;
using BridaFen.Pulse.Domain.DeckModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using BridaFen.Pulse.Domain.Services;

namespace BridaFen.Pulse.App.BattlePrep
{
    public abstract class PvpBattlePrepControllerStrategy : BaseBattlePrepControllerStrategy
    {
        /// <summary>
        /// Comes from the constructor and is used only when building the battle scene request.
        /// Matchmaking uses ModelData.BattleType instead.
        /// </summary>
        private BattleConstants.BattleType pvpType = BattleConstants.BattleType.NONE;
        /// <summary>
        /// A one-way latch that is only ever set to true, so GoBack acts at most once per strategy
        /// instance.
        /// </summary>
        private bool isExiting;

        #region Propierties
        protected virtual string HeaderTitleLocKey
        {
            get { return "loc_generic_pvp"; }
        }

        /// <summary>
        /// Defaults to the opponent gamer tag from the scene's model data. It is sent as the last
        /// argument of PvpService.Start.
        /// </summary>
        protected virtual string MatchOption
        {
            get { return battlePrepController.ModelData.OpponentGamerTag; }
        }

        /// <summary>
        /// Scene that ExitBattle pops the navigation stack back to, using a full-screen loading
        /// transition.
        /// </summary>
        protected virtual string PopUntilScene
        {
            get { return "PvPMainScene"; }
        }
        #endregion

        #region Constructors
        public PvpBattlePrepControllerStrategy(BattleConstants.BattleType pvpType)
        {
            this.pvpType = pvpType;
        }
        #endregion

        #region BaseBattlePrepControllerStrategy
        public override Const.DeckSize GetDeckSize()
        {
            return PvpConstants.DECK_SIZE;
        }

        public override IEnumerator Load()
        {
            // Ends on its first step without yielding a value, so a caller waiting on it continues
            // at once.
            yield break;
        }

        public override void Initialize()
        {
            battlePrepController.CreatePvpEventHandler();
            battlePrepController.EnemyNameContainer.Enable(true);

            // Runs before the title and button text are set. Ranked and unranked subclasses differ
            // only in this step.
            SetEnergy();

            battlePrepController.StageTitle.LocalizeText(HeaderTitleLocKey);
            battlePrepController.BattleButton.Text = battlePrepController.LocalizationService.GetStringForKey("loc_pvp_search");

            // Requires the current gamer to have a current PvP season. Its id selects the PVP
            // class boost.
            long seasonId = battlePrepController.GamerService.GetCurrentGamer().CurrentPvp.SeasonId;
            battlePrepController.SetClassBoost(seasonId, BridaFen.Pulse.Domain.ClassBoostModule.Constants.ClassBoostConstants.GameType.PVP);

            battlePrepController.InfoButton.gameObject.SetActive(false);

            battlePrepController.DifficultySwitchHeaderController.Hide();
        }

        public override void OnBattleClicked()
        {
            SetPvpFinding();

            // The deck index is sent 1-based: a current deck index of 0 goes out as 1, and index 2
            // as 3.
            battlePrepController.PvpService.Start(
                                  battlePrepController.ModelData.BattleType,
                                  battlePrepController.GamerService.GetCurrentGamer().CurrentPvp.SeasonId,
                                  battlePrepController.DeckService.GetCurrentDeckIndex() + 1,
                                  MatchOption
                                 );
        }

        /// <summary>
        /// Switches the screen to loading before the start request goes out. It hides deck
        /// selection and replaces the enemy name with the finding-opponent text.
        /// </summary>
        private void SetPvpFinding()
        {
            battlePrepController.GoToPvpLoadingPhase();
            battlePrepController.DeckSelectionContainer.SetActive(false);
            battlePrepController.StageTitle.LocalizeText("loc_pvp_loading_header");
            battlePrepController.EnemyName.LocalizationKey = "loc_pvp_finding_opponent";
        }

        public override void ExitBattle()
        {
            battlePrepController.ScreenNavigationService.PopUntil(PopUntilScene, LoadingType.FullScreen);
        }

        public override void GoToBattleScene()
        {
            // The inner request asks the battle scene to block input while it loads. The outer
            // push shows a timed spinner overlay during the transition.
            battlePrepController.ScreenNavigationService.Push(
                                  battlePrepController.SceneRequestService.BuildSceneRequestModel<BattleSceneRequestModel>("BattleBridgeScene", pvpType, LoadingType.BlockInput),
                                  LoadingType.TimeBasedSpinnerOverlay
                                 );
        }

        public override void GoBack()
        {
            if (isExiting)
            {
                return;
            }
            isExiting = true;

            // Only PREPARING and FINDING trigger an action. In any other state the latch is still
            // set, so later presses are ignored as well. FINDING moves to CANCELLING before the
            // cancel request is sent.
            switch (battlePrepController.CurrentState)
            {
                case BattlePrepSceneController.BattlePrepState.PREPARING:
                    ExitBattle();
                    break;
                case BattlePrepSceneController.BattlePrepState.FINDING:
                    battlePrepController.SetState(BattlePrepSceneController.BattlePrepState.CANCELLING);
                    battlePrepController.PvpService.Cancel<BaseResponse>();
                    break;
            }
        }
        #endregion

        #region Abstract methods
        protected abstract void SetEnergy();
        #endregion
    }
}
