/*
 * Plays out an already resolved battle round as a coroutine. On entry it disables pause and card
 * details, fetches the round's action list and battle state, subscribes to the death event of
 * every hand unit on both teams, and starts ProcessRound. ProcessRound plays a sudden-death intro
 * when the round has one, then at most one pure-dominance animation, then each action's animation
 * in order, and finally EndPhase removes the subscriptions and tells the controller to finish.
 * Deaths raised during actions reach OnUnitDead, which plays either a capture sequence or a death
 * effect with a graveyard move, and then calls the supplied callback.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.App.Battle.AnimationTimes;
using BridaFen.Pulse.Domain;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;
using System.Collections;
using System;
using BridaFen.Pulse.App.UI;

namespace BridaFen.Pulse.App.Controllers {
    public class ResolutionPhase : AbstractMonoBehaviourBattlePhase<BattleController> {
        /// <summary>
        /// Taken in ExecuteActions; OnUnitDead asks it whether a dead unit is captured.
        /// </summary>
        IBattleState currentBattleState;
        BattleAnimationTimes battleTimes;
        /// <summary>
        /// Non-null only while ProcessRound is running, which is how OnExitPhase knows whether it
        /// must stop it and remove the subscriptions.
        /// </summary>
        IEnumerator roundResolutionCoroutine;
        
		public ResolutionPhase () {
        }

		public override void OnEnterPhase () {
            Controller.ErrorReporterService.ReportMessage ("> BattleHandler: OnEnterPhase ResolutionPhase");
			Controller.SetPauseButtonState (false);
            battleTimes = BattleAnimationTimes.Instance;            
            Controller.EnableCardDetails(false);
            ExecuteActions();
            Controller.TutorialBattlePhaseDispatchService.EnterPhase(Domain.TutorialModule.Enums.TutorialBattlePhase.CARD_RESOLUTION);
		}

        /// <summary>
        /// If the phase is left mid-round, the coroutine is stopped and the subscriptions removed
        /// here; after a normal EndPhase the field is already null, so nothing is removed twice.
        /// </summary>
        public override void OnExitPhase () {
            base.OnExitPhase ();
            Controller.SetPauseButtonState (false);
            if (roundResolutionCoroutine != null) {
                Controller.StopCoroutine(roundResolutionCoroutine);
                roundResolutionCoroutine = null;
                UnsubscribeFromUnitDead(BattleConstants.Team.Enemy);
                UnsubscribeFromUnitDead(BattleConstants.Team.Player);
            }
            Controller.TutorialBattlePhaseDispatchService.ExitPhase(Domain.TutorialModule.Enums.TutorialBattlePhase.CARD_RESOLUTION);
        }

        /// <summary>
        /// Removes the subscriptions before FinishPhase and clears the coroutine reference so that
        /// a following OnExitPhase skips its cleanup.
        /// </summary>
        void EndPhase()
        {
            UnsubscribeFromUnitDead(BattleConstants.Team.Enemy);
            UnsubscribeFromUnitDead(BattleConstants.Team.Player);
            roundResolutionCoroutine = null;
            Controller.FinishPhase();
        }

        public void ExecuteActions () {
            IBattleAction[] actionQueue = Controller.BattleService.GetCurrentRoundActions ();
            // Subscriptions are made before the coroutine starts so that a death caused by the
            // first action is already handled.
            SubscribeToUnitDead(BattleConstants.Team.Enemy);
            SubscribeToUnitDead(BattleConstants.Team.Player);
            currentBattleState = Controller.BattleService.GetCurrentBattleState ();
                                                            
            roundResolutionCoroutine = ProcessRound(actionQueue);
            StartCoroutine(roundResolutionCoroutine);
        }

        public void OnError () {
        }       

        private void SubscribeToUnitDead (BattleConstants.Team team) {
            BattleDeckController deckController = Controller.GetDeckController(team);            
            // Every unit in the team's HandBattleUnits gets OnUnitDead; UnsubscribeFromUnitDead
            // walks the same dictionary to remove it.
            foreach (KeyValuePair<int, IBattleUnit> battleUnit in deckController.HandBattleUnits) {
                battleUnit.Value.SubscribeToUnitDead (OnUnitDead);
            }            
        }

        private void UnsubscribeFromUnitDead (BattleConstants.Team team) {
            BattleDeckController deckController = Controller.GetDeckController(team);
            foreach (KeyValuePair<int, IBattleUnit> battleUnit in deckController.HandBattleUnits) {
                battleUnit.Value.UnsubscribeFromUnitDead (OnUnitDead);
            }
        }

        IEnumerator PlayPureDominanceEffect(BattleConstants.Team teamType)
        {
            BaseUIAnimationController pureDominanceController = Controller.GetPureDominanceController(teamType);
            // The Unity object check is false for both a null and a destroyed controller, in which
            // case nothing plays.
            if (pureDominanceController)
            {
                if (teamType == BattleConstants.Team.Enemy)
                    AudioTriggerExtensions.PlaySfx(AudioTrigger.Enemy_upper_hand);
                yield return StartCoroutine(pureDominanceController.PlayAnimation());
            }
        }

        IEnumerator PlaySuddenDeathEffect()
        {
            // Both teams' hand cards are refreshed from the battle service before the sudden-death
            // animation plays.
            UpdateTeamStats(BattleConstants.Team.Player);
        	UpdateTeamStats(BattleConstants.Team.Enemy);

            BaseUIAnimationController suddenDeathController = Controller.GetSuddenDeathController();
            if(suddenDeathController)
            { 
                yield return StartCoroutine(suddenDeathController.PlayAnimation());
            }
        }

        void UpdateTeamStats(BattleConstants.Team team)
        {
            BattleDeckController deckController = Controller.GetDeckController(team);
            IGamerBattleCharacter battleCharacter = null;
            foreach (KeyValuePair<int, IBattleUnit> battleUnit in deckController.HandBattleUnits) {
                // The dictionary key is also used as the index into BattleCharacters, so each key
                // must fall within that collection.
                battleCharacter = Controller.BattleService.GetCurrentTeamWithTeamType(team).BattleCharacters[battleUnit.Key];
                battleUnit.Value.UpdateGamerBattleCharacter(battleCharacter);
            }
            deckController.RefreshHandStats();
        }

        IEnumerator ProcessRound(IBattleAction[] actionQueue)
        {
             // Play Sudden Death if it's the case
            if (Controller.BattleService.IsCurrentRoundSuddenDeath())
            {
                yield return StartCoroutine(PlaySuddenDeathEffect());
            }

            // Show Pure Dominance effect first
            if (Controller.BattleService.IsCurrentRoundPureDominance(BattleConstants.Team.Player))
            {
                yield return StartCoroutine(PlayPureDominanceEffect(BattleConstants.Team.Player));
            }
            else if (Controller.BattleService.IsCurrentRoundPureDominance(BattleConstants.Team.Enemy))
            {
                yield return StartCoroutine(PlayPureDominanceEffect(BattleConstants.Team.Enemy));
            }

            // A null queue goes straight to EndPhase after any intro effects.
            if (actionQueue != null)
            {
                // Process Action Queue
                foreach (IBattleAction action in actionQueue)
                {
                    // Each action's animation finishes before the next one starts.
                    yield return StartCoroutine(Controller.BattleAnimationController.ProcessBattleAction(action));
                }
            }

            EndPhase();
        }
        
        /// <summary>
        /// Places the pooled "DeathEffect" object at the dead unit and starts its return-to-pool
        /// routine; if the effect is not found, nothing is shown.
        /// </summary>
        void CreateDeathEffect(IBattleUnit deadBattleUnit)
        {
            GameObject vfx = Controller.BattleAnimationController.GetVFXWithName("DeathEffect");
            if (vfx != null)
            {
                vfx.transform.position = deadBattleUnit.GetTransform().position;
                vfx.SetActive(true);
                VFXController vfxController = vfx.GetComponent<VFXController>();
                if (vfxController != null)
                    vfxController.StartReturnToPoolRoutine();                
            }
        }
        
        /// <summary>
        /// Every path invokes doneCb: on a successful capture only after the capture animations,
        /// otherwise right after the graveyard move has been started.
        /// </summary>
        public void OnUnitDead (IBattleUnit deadBattleUnit, Action doneCb) {
            var isCaptured = currentBattleState.CheckCapture(deadBattleUnit.Team, deadBattleUnit.BattleCharacterId);
            if (isCaptured == BattleConstants.CaptureState.Success)
            {
                StartCoroutine(Capture(deadBattleUnit, doneCb));
            }
            else {
                CreateDeathEffect (deadBattleUnit);
                MoveUnitToGraveyard (deadBattleUnit);
                doneCb.Invoke ();
            }
        }

        /// <summary>
        /// Moves the card to the centre, plays the capture sound and view, waits, swaps to the
        /// success view, moves the card, marks it captured, waits, hides the view, and moves the
        /// card to its final spot.
        /// </summary>
        IEnumerator Capture (IBattleUnit battleUnit, Action doneCb) {
            battleUnit.SetBattleUnitModeState (BattleConstants.BattleUnitModeStates.Default);
            battleUnit.SetOverlayState (true);
            yield return StartCoroutine (Controller.CardAnimator.MoveUnit (battleUnit.GetTransform (), Controller.CaptureView.CapturePosition, battleTimes.Capture_MoveToCenter_AnimationDuration, battleTimes.capture_MoveToCenter_EaseType, null, true));
            AudioTriggerExtensions.PlaySfx (AudioTrigger.Capture_success);

            Controller.CaptureView.EnableCapture (true);
            yield return new WaitForSeconds (battleTimes.Capture_WaitInCenter_Duration);

            Controller.CaptureView.EnableCapture (false);
            Controller.CaptureView.EnableCaptureSuccess (true);
            yield return StartCoroutine (Controller.CardAnimator.MoveUnit (battleUnit.GetTransform (), Controller.CaptureView.CaptureSuccessInitialPosition, battleTimes.Capture_MoveToCaptureInitialPosition_AnimationDuration, battleTimes.capture_MoveToCaptureInitialPosition_EaseType, null, true));

            battleUnit.CaptureCard ();

            yield return new WaitForSeconds (battleTimes.Capture_WaitInCapturePosition_Duration);

            Controller.CaptureView.EnableCaptureSuccess (false);
            yield return StartCoroutine (Controller.CardAnimator.MoveUnit (battleUnit.GetTransform (), Controller.CaptureView.CaptureSuccessFinalPosition, battleTimes.Capture_MoveToCaptureFinalPosition_AnimationDuration, battleTimes.capture_MoveToCaptureFinalPosition_EaseType, null, true));
            // The callback runs before the one-frame wait, so the overlay is cleared and the card
            // hidden one frame after the caller resumes.
            doneCb.Invoke ();
            yield return null;
            battleUnit.SetOverlayState (false);
            battleUnit.GetTransform ().gameObject.SetActive (false);
        }

        /// <summary>
        /// Hides the unit at once, tweens its transform to the graveyard over Common_One_Second,
        /// and hands it back to its deck controller when the move completes.
        /// </summary>
        void MoveUnitToGraveyard (IBattleUnit deadBattleUnit) {
            if (deadBattleUnit == null) {
                return;
            }
            
            BattleDeckController deckController = Controller.GetDeckController (deadBattleUnit.Team);
            deadBattleUnit.GetTransform ().gameObject.SetActive (false);
            StartCoroutine (Controller.CardAnimator.MoveUnit (deadBattleUnit.GetTransform (), deckController.GetGraveyard (), battleTimes.Common_One_Second, DG.Tweening.Ease.Linear,
                () => {
                deckController.ReturnBattleUnit (deadBattleUnit);
                }, true));
        }
    }
}
