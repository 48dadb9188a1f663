/*
 * Runs the player's card-choice step of a battle round. On entry it readies the hand, pause button
 * and progress display, hooks the input strategy's tap and long-tap events, and starts selection,
 * with auto-selection when autoplay is shown outside a tutorial. The first accepted tap either
 * forfeits, if the forfeit toggle is on, or places the card on the pre-board and sends the choice
 * to the battle service. The service's success callback unhooks input and ends the phase. The
 * flags currentPhaseInProgress and phaseCardSelected gate every tap and are reset on exit.
 */
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
namespace BridaFen.Pulse.App.Controllers {
	public class PlayerSelectionPhase : BattlePreparationPhase {		
        BattleDeckController deckController;
        BasePlayerInputStrategy playerInputStrategy;
		/// <summary>
		/// Set by the first accepted tap so that later taps or autoplay triggers in the same phase
		/// are ignored; cleared on exit and before autoplay is subscribed.
		/// </summary>
		bool phaseCardSelected;
        

        public PlayerSelectionPhase () {
        }

        public override void OnEnterPhase () {
            Controller.ErrorReporterService.ReportMessage ("> BattleHandler: OnEnterPhase PlayerSelectionPhase");

            base.OnEnterPhase ();			

            Controller.SetPauseButtonState (true);            

            Controller.UpdateBattleProgressController ();
            Controller.SetBattleProgressControllerState (true);           
            Controller.SetMulliganBattleProgressControllerState (false);
            deckController = Controller.GetDeckController (BattleConstants.Team.Player);
            playerInputStrategy = Controller.GetCurrentInputStrategy ();
            // Both handlers are removed again in OnSelectCardSuccess, once the server accepts the
            // choice.
            playerInputStrategy.OnTapUnit += OnPlayerTap;
            playerInputStrategy.OnLongTapUnit += OnPlayerLongTap;
            
            SetPromptGlowState(BattleConstants.Team.Player, true);
            // Must be set before the autoplay block below, because AutoSelectCard and OnPlayerTap
            // return early while it is false.
            currentPhaseInProgress = true;
            
            foreach (IBattleUnit card in Controller.GetAllHandBattleUnits ()) {
                card.SetUnitSwipeButtonState (false);
                card.SetUnitButtonState (true);
            }

            Controller.SetPileForSelection ();
                        
            playerInputStrategy.PrePlayerSelection ();
            playerInputStrategy.PrepareHandForSelection ();
            playerInputStrategy.BeginSelection (Controller.IsAutoplayOn ());
            playerInputStrategy.BeginAutoSelection (Controller.IsAutoplayOn ());
            
            // The forfeit toggle and the autoplay timer appear only while at least one player hand
            // unit is still off the board.
            if (HasToShowAutoSelection ()) {
				Controller.SetForfeitToggleVisible (true);
                Controller.SetAutoPlayTimerVisible (true);
            }

            // Outside a tutorial, autoplay changes re-run AutoSelectCard, and one call is made now
            // so that autoplay that is already on picks at once; in a tutorial a visible autoplay
            // toggle is forced off instead.
            if (!Controller.TutorialService.IsRunningTutorial && Controller.IsAutoplayVisible ()) {
                phaseCardSelected = false;
                SubscribeToAutoplayChanges (AutoSelectCard);
                AutoSelectCard (Controller.IsAutoplayOn ());
            } else if (Controller.IsAutoplayVisible()) {
                Controller.SetAutoplayToggleState(false);
            }
            
            Controller.TutorialBattlePhaseDispatchService.EnterPhase(Domain.TutorialModule.Enums.TutorialBattlePhase.PLAYER_DECISION);
        }

        /// <summary>
        /// Disables pause when autoplay is about to make the last pick, then, if autoplay is on,
        /// lets the strategy choose a unit and feeds it through OnPlayerTap.
        /// </summary>
        void AutoSelectCard (bool autoplayOn) {
            if (!currentPhaseInProgress) {
                return;
            }

            int playerActionIndex = Controller.BattleService.GetPlayerActionIndex ();
			int handCardCount = Controller.BattleService.GetCurrentDeckWithTeamType (BattleConstants.Team.Player).HandCardsAlive.Length;
            // The last usable slot is capped at index 2: with 5 cards alive it is 2, with 2 cards
            // it is 1, and with 0 cards it is -1.
            int lastCardIndex = handCardCount >= 3 ? 2 : handCardCount - 1;

            if (playerActionIndex == lastCardIndex) {
                if (autoplayOn) {
                    Controller.SetPauseButtonState (false);
                }
            }
            Controller.ErrorReporterService.ReportMessage ("> BattleHandler: PlayerSelectionPhase AutoSelectCard " + autoplayOn);
            if (autoplayOn) {
                IBattleUnit autoSelectedCard = playerInputStrategy.AutoSelectNextUnit ();
                // Going through OnPlayerTap means the phaseCardSelected guard also stops a second
                // automatic pick.
                OnPlayerTap (autoSelectedCard);
            }
        }

        /// <summary>
        /// Returns false for an empty hand or when every unit is already on the board.
        /// </summary>
        bool HasToShowAutoSelection() {
            foreach (IBattleUnit unit in Controller.GetHandBattleUnits (BattleConstants.Team.Player).Values)
                if (!unit.IsInBoard) {
                     return true;
                }
            return false;
        }

        void OnPlayerTap(IBattleUnit battleUnit) {
			if (phaseCardSelected || !currentPhaseInProgress) {
				return;
			}			            
            // Set before the battle-finished check, so once a tap passes the guard, no other
            // selection is taken in this phase even if nothing gets sent.
            phaseCardSelected = true;
            if (!Controller.IsBattleFinished ()) {                
                if (Controller.IsForfeitOn ()) {
                    playerInputStrategy.DisableAllCallbacks ();
                    ForfeitBattle ();
                } else {
                    // With a null unit the selection is still sent, as id 0 with the skill
                    // unarmed.
                    int cardId = 0;
                    bool skillArmed = false;
                    if (battleUnit != null) {
                        bool isBestGraphics = Controller.BestQualityGraphics;
                        cardId = battleUnit.BattleCharacterId;
                        skillArmed = battleUnit.SkillArmed;
                        battleUnit.ShowFaceRepresentation(isBestGraphics);
                        AddToPreBoard (deckController, battleUnit);
                    }
                    MakePlayerSelection (cardId, skillArmed);
                }
            }
        }

        void OnPlayerLongTap(IBattleUnit battleUnit) {
            Controller.ShowCardDetailPopup(battleUnit, battleUnit.GetBattleCharacter().Character.Id);
        }

        /// <summary>
        /// Hides the forfeit and timer controls, records the choice locally, shows a long-wait
        /// loader and sends the choice with the current turn; success continues in
        /// OnSelectCardSuccess.
        /// </summary>
        void MakePlayerSelection (int battleCharacterId, bool skillArmed) {
            Controller.ErrorReporterService.ReportMessage ("> BattleHandler: PlayerSelectionPhase MakePlayerSelection  " + battleCharacterId);
            Controller.SetForfeitToggleVisible (false);
            Controller.SetAutoPlayTimerVisible (false);
            Controller.AddPlayerSelection (battleCharacterId, skillArmed);

            Controller.StartLongWaitLoading (true);
            Controller.BattleService.SendPlayerSelection (battleCharacterId, skillArmed, Controller.BattleService.GetCurrentTurn (), OnSelectCardSuccess, OnError);
        }

        void OnSelectCardSuccess () {
            Controller.StopLongWaitLoading ();
            playerInputStrategy.OnTapUnit -= OnPlayerTap;
            playerInputStrategy.OnLongTapUnit -= OnPlayerLongTap;
            SetPromptGlowState(BattleConstants.Team.Player, false);
            EndPhase ();
        }

        /// <summary>
        /// Clearing both flags makes a later entry start with taps accepted again.
        /// </summary>
        public override void OnExitPhase () {
            currentPhaseInProgress = false;
            phaseCardSelected = false;
            base.OnExitPhase ();
            Controller.TutorialBattlePhaseDispatchService.ExitPhase(Domain.TutorialModule.Enums.TutorialBattlePhase.PLAYER_DECISION);
        }

        protected override void EndPhase () {
            base.EndPhase ();
        }

        /// <summary>
        /// Glow goes only on units not yet on the board; passing false turns it off for all units.
        /// </summary>
        void SetPromptGlowState(BattleConstants.Team team, bool state)
        {
            foreach (var unit in Controller.GetHandBattleUnits(team).Values)
            {
                unit.SetPromptGlowState(state && !unit.IsInBoard);
            }
        }

        /// <summary>
        /// Shows the loader and asks the service to forfeit; OnForfeit only hides the loader again.
        /// </summary>
        void ForfeitBattle () {
            Controller.ErrorReporterService.ReportMessage ("> BattleHandler: PlayerSelectionPhase ForfeitBattle  ");
            Controller.StartLongWaitLoading (false);
            Controller.BattleService.ForfeitBattle<BaseResponse> (OnForfeit, OnError);
        }

        void OnForfeit (BaseResponse baseResponse) {
            Controller.StopLongWaitLoading ();
        }
    }
}
