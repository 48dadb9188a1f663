/*
 * Runs the mulligan step of battle preparation. On entry it hooks tap input, deals the enemy hand
 * and then the player hand onto mulligan slots, and lets the player toggle cards for discard. A
 * toggle updates mulliganSlotIDs (keyed by hand index) and speedTeamUnits, so the team speed
 * totals follow each choice. The mulligan button sends the marked character ids to the battle
 * service; on success MulliganSequence animates discards out, deals replacements, refills the pile
 * count and reveals enemy switches and flips. It then moves both hands into play slots, on the
 * first wave without autoplay shows class boost and leader skill, and ends with EndPhase.
 * currentPhaseInProgress is set in StartupSequence and cleared in MulliganSequence; the autoplay
 * callback reads it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.UIControllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.BattleModule;
using BridaFen.Pulse.App.Battle;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.BattleModule.DataObject;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.TutorialModule.Enums;

using DG.Tweening;

using UnityEngine;
using AnimationTimes = BridaFen.Pulse.App.Battle.AnimationTimes;

namespace BridaFen.Pulse.App.Controllers
{
    public class MulliganPhase : BattlePreparationPhase
    {
        /// <summary>
        /// Rotation offset passed to CardFlipAnimation when the enemy hand is revealed: a half turn
        /// about the Y axis.
        /// </summary>
        private Vector3 deltaBackCardRotation = new Vector3(0, 180, 0);
        /// <summary>
        /// Offset passed to CardSwitchAnimation for enemy cards that were replaced in the mulligan.
        /// </summary>
        private Vector3 deltaSwitchCardPosition = new Vector3(0, 70, 0);

        /// <summary>
        /// Assigned in StartupSequence, not in OnEnterPhase. Discard logic, UpdateMainMessage and
        /// the sequences all read it.
        /// </summary>
        private BattleDeckController playerDeckController;
        /// <summary>
        /// Cards the player marked for discard, keyed by IndexInHand, so each hand position appears
        /// at most once. OnUnitDiscardLogic caps the count at the player's PileCardsCount.
        /// </summary>
        private Dictionary<int, IBattleUnit> mulliganSlotIDs;
        /// <summary>
        /// Units whose Speed counts toward each team's total. Filled as hands are dealt. The player
        /// list loses a unit when it is marked and regains it when unmarked.
        /// </summary>
        private Dictionary<BattleConstants.Team, List<IBattleUnit>> speedTeamUnits;

        private MulliganPhaseViewController mulliganPhaseViewController;
        private BasePlayerInputStrategy playerInputStrategy;
        private CardAnimationHelper cardAnimator;
        /// <summary>
        /// Holds the scale tween of the most recently tapped card. It is killed before a new one
        /// starts, so only one discard scale tween runs at a time.
        /// </summary>
        private Tweener scaleTweener;

        public override void OnEnterPhase()
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnEnterPhase MulliganPhase");
            // mulliganPhaseViewController is assigned further down, so on the first entry this
            // call finds a null field and does nothing. The popup is shown once the enemy hand has
            // been dealt in StartupSequence.
            SetMulliganPopUpState(false);

            Controller.SetBattleProgressControllerState(false);
            Controller.SetMulliganBattleProgressControllerState(true);
            Controller.UpdateMulliganBattleProgressController();
            Controller.SetPauseButtonState(true);
            Controller.SetEmoticonsVisible(true);

            // These handlers stay subscribed for the whole phase. EndPhase removes them.
            playerInputStrategy = Controller.GetCurrentInputStrategy();
            playerInputStrategy.OnTapUnit += OnPlayerTap;
            playerInputStrategy.OnLongTapUnit += OnPlayerLongTap;

            battleTimes = AnimationTimes.BattleAnimationTimes.Instance;
            // Recreated on every entry, so selections and speed lists start empty for each
            // mulligan.
            mulliganSlotIDs = new Dictionary<int, IBattleUnit>();
            speedTeamUnits = new Dictionary<BattleConstants.Team, List<IBattleUnit>>();
            speedTeamUnits.Add(BattleConstants.Team.Player, new List<IBattleUnit>());
            speedTeamUnits.Add(BattleConstants.Team.Enemy, new List<IBattleUnit>());

            mulliganPhaseViewController = Controller.MulliganPhaseViewController;
            cardAnimator = Controller.CardAnimator;

            // All timed setup runs in this coroutine, so OnEnterPhase returns before any card is
            // dealt.
            StartCoroutine(StartupSequence());
        }

        /// <summary>
        /// Handler for autoplay toggle changes, subscribed at the end of StartupSequence.
        /// </summary>
        private void StartAutoMulliganCard (bool autoplayOn)
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: MulliganPhase autoplayOn " + autoplayOn);
            // Once MulliganSequence has cleared the flag, toggle changes no longer start or stop
            // the auto-mulligan timer.
            if (!currentPhaseInProgress)
                return;

            if (autoplayOn)
            {
                StartAutoMulligan();
            }
            else
            {
                StopAutoMulligan();
            }
        }

        public override void OnExitPhase()
        {
            base.OnExitPhase();
            Controller.TutorialBattlePhaseDispatchService.ExitPhase(TutorialBattlePhase.MULLIGAN);
        }

        /// <summary>
        /// Undoes the input subscriptions from OnEnterPhase. It re-enables the tray button that
        /// LoadMulliganHandCoroutine turned off for the player, then returns control to the
        /// controller.
        /// </summary>
        protected override void EndPhase()
        {
            playerInputStrategy.OnTapUnit -= OnPlayerTap;
            playerInputStrategy.OnLongTapUnit -= OnPlayerLongTap;

            playerDeckController.SetTrayButtonState(true);

            Controller.FinishPhase();
        }

        #region CallbackMethods

        /// <summary>
        /// Bound to the mulligan button in StartupSequence.
        /// </summary>
        public void OnMulligan()
        {
            StopAutoMulligan();
            // Turns off card input and the button, so the selection cannot change while the
            // request is pending.
            EnableMulliganLogic(false);

            if (!Controller.BattleService.IsBattleFinished())
            {
                // Character ids of the marked cards. With nothing marked this is an empty array,
                // and the request is still sent.
                int[] shouldDelete = mulliganSlotIDs.Values.Select(x => x.BattleCharacterId).ToArray();

                Controller.ErrorReporterService.ReportMessage("> BattleHandler: MulliganPhase OnMulligan");
                Controller.StartLongWaitLoading(true);
                // On success OnMulliganSuccess continues the phase. On failure OnError handles it
                // and no mulligan animation runs.
                Controller.BattleService.DoMulligan(shouldDelete, OnMulliganSuccess, OnError);
                // Removes the click handler, so the button cannot submit a second request.
                Controller.RemoveMulliganButtonOnClickEvent();
            }
        }

        private void OnMulliganSuccess()
        {
            Controller.ErrorReporterService.ReportMessage("> BattleHandler: OnMulliganSuccess MulliganPhase");
            Controller.StopLongWaitLoading();

            // The enemy deck is processed before MulliganSequence starts. The same check later
            // decides whether the enemy switch and flip animations run.
            if (Controller.EnemyCanDoMulligan())
            {
                Controller.ProcessEnemyMulliganDeck();
            }

            StartCoroutine(MulliganSequence());
        }

        #endregion

        #region Sequences

        /// <summary>
        /// Fixed order of steps: camera move, wave text, enemy hand, popup, player hand, speed
        /// totals, button binding, then input. Each step waits for the previous one, except the
        /// camera, which moves in parallel.
        /// </summary>
        private IEnumerator StartupSequence()
        {
            currentPhaseInProgress = true;

            // Input and the button stay off while cards are dealt. The final
            // EnableMulliganLogic(true) turns them on.
            EnableMulliganLogic(false);

            playerDeckController = Controller.GetDeckController(BattleConstants.Team.Player);

            Controller.SetPileForMulliganInit();

            // The camera move is not awaited. The tutorial is told the camera is in position only
            // from the completion callback.
            Controller.GetBattleCameraController().MoveCameraToMulliganPosition(() =>
            {
                Controller.TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.CAMERA_IN_POSITION);
            });

            UpdateMainMessage();
            yield return new WaitForSeconds(battleTimes.MulliganEnemyHand_ToHand_WaitBefore);

            yield return StartCoroutine(ShowCurrentWaveText());

            yield return StartCoroutine(LoadMulliganHandCoroutine(BattleConstants.Team.Enemy));

            yield return new WaitForSeconds(battleTimes.MulliganPlayerHand_ToHand_WaitBefore);
            SetMulliganPopUpState(true);

            yield return StartCoroutine(LoadMulliganHandCoroutine());

            // Runs only after both hands are dealt, because LoadMulliganHandCoroutine fills
            // speedTeamUnits.
            UpdateTeamSpeedsBeforeMulligan();
            Controller.SetupMulliganButtonOnClickEvent(() =>
            {
                OnMulligan();
            });

            Controller.SetPileForMulliganMiddle();

            yield return new WaitForSeconds(battleTimes.MulliganButton_Show_WaitBefore);

            // Enabling also starts the auto-mulligan timer through StartAutoMulligan.
            EnableMulliganLogic(true);

            // The autoplay toggle is not offered during a tutorial, so auto-mulligan toggling only
            // applies outside tutorials.
            if (!Controller.TutorialService.IsRunningTutorial)
            {
                Controller.SetAutoplayToggleVisible(true);

                if (Controller.IsAutoplayVisible())
                {
                    SubscribeToAutoplayChanges(StartAutoMulliganCard);
                }
            }

            Controller.TutorialBattlePhaseDispatchService.EnterPhase(TutorialBattlePhase.MULLIGAN);
        }

        private IEnumerator ShowCurrentWaveText()
        {
            var waveTransitionCutinController = Controller.GetWaveTransitionCutinController();
            waveTransitionCutinController.SetCurrentWaveText(Controller.GetCurrentWaveCount(), Controller.GetTotalWavesCount());
            yield return StartCoroutine(waveTransitionCutinController.PlayAnimation());
        }

        /// <summary>
        /// Builds but does not play the leader's entrance sequence. It returns null when the team
        /// has no leader. The hand load plays the sequence itself; ShowLeaderSkill appends it to
        /// the skill animation instead.
        /// </summary>
        private Sequence LoadLeaderWithTeam(BattleConstants.Team team)
        {
            var currentTeamDeckController = Controller.GetDeckController(team);
            var leaderUnit = currentTeamDeckController.LeaderBattleUnit;
            if (leaderUnit == null)
                return null;

            var leaderSlot = currentTeamDeckController.GetLeaderSlotPosition(0);

            leaderUnit.GetTransform().gameObject.SetActive(true);
            leaderUnit.SwitchViewToHand();
            // Clears any discard callback on the leader unit before it is shown.
            leaderUnit.UpdateOnUnitDiscardedAction(null);

            var animationSequence = Controller.CardAnimator.CreateEntranceAnimationSequence(leaderUnit.GetTransform(),
                                                                                    currentTeamDeckController.GetLeaderShowCardPosition(),
                                                                                    leaderSlot.SlotTransform,
                                                                                    battleTimes.Leader_ToShowPosition_AnimationDuration,
                                                                                    battleTimes.Leader_Show_AnimationDuration,
                                                                                    battleTimes.Leader_ToHandPosition_AnimationDuration,
                                                                                    battleTimes.leader_ToShowPosition_EaseType,
                                                                                    battleTimes.leader_ToHandPosition_EaseType);
            return animationSequence;
        }

        /// <summary>
        /// Defaults to the player team. The enemy hand is loaded by passing Team.Enemy.
        /// </summary>
        private IEnumerator LoadMulliganHandCoroutine(BattleConstants.Team team = BattleConstants.Team.Player)
        {
            // Reset Team Visibility
            var playerTeamDeckController = Controller.GetDeckController(team);
            // Slot visibility is reset before units take slots again, and the tray button is off
            // until EndPhase.
            playerTeamDeckController.ResetAllSlotsVisibility();
            playerTeamDeckController.SetTrayButtonState(false);

            // The leader is animated only when a leader slot is visible and LoadLeaderWithTeam
            // found a leader unit.
            if (playerTeamDeckController.HasVisibleLeaderSlot())
            {
                var leaderSequence = LoadLeaderWithTeam(team);
                bool hasLeaderSequence = leaderSequence != null;
                if (hasLeaderSequence)
                {
                    leaderSequence.Play();
                }
            }

            // Load Mulligan Cards on Field
            var currentTeamHandBattleUnits = Controller.GetHandBattleUnits(team);
            // Each hand unit takes the hand slot at its IndexInHand and is added to the team's
            // speed list, which feeds CalculateTeamSpeed.
            var currentTeamHandBattleUnitIterator = currentTeamHandBattleUnits.Values.GetEnumerator();
            while (currentTeamHandBattleUnitIterator.MoveNext())
            {
                var battleUnit = currentTeamHandBattleUnitIterator.Current;
                var avalaibleSlot = playerTeamDeckController.UseHandSlotByPosition(battleUnit.IndexInHand);
                speedTeamUnits[team].Add(battleUnit);

                // Every card starts its entrance from the first position returned by
                // GetCardPositionsToAnimation. Each lands on its transform's current parent.
                var newUnitPosition = Controller.CardAnimator.GetCardPositionsToAnimation()[0];
                var cardVisualObject = battleUnit.GetTransform();
                var cardLandingSlot = battleUnit.GetTransform().parent;
                var animationSequence = Controller.CardAnimator.CreateEntranceAnimationSequence(cardVisualObject,
                                                                                                newUnitPosition,
                                                                                                cardLandingSlot,
                                                                                                battleTimes.MulliganBegin_UnitInToShowPositition_AnimationDuration,
                                                                                                battleTimes.MulliganBegin_UnitShow_Duration,
                                                                                                battleTimes.MulliganBegin_UnitShowToFinalPosition_AnimationDuration,
                                                                                                battleTimes.MulliganBegin_UnitInToShowPositition_EaseType,
                                                                                                battleTimes.MulliganBegin_UnitShowToFinalPosition_EaseType);
                animationSequence.Play();
                // Staggers the cards: each entrance starts this long after the previous one, while
                // earlier ones are still animating.
                yield return new WaitForSeconds(battleTimes.MulliganBegin_WaitBettwenUnits_AnimationDuration);

            }
            // Extra pause after the last card, before the caller continues.
            yield return new WaitForSeconds(battleTimes.MulliganHand_WaitAfter);
        }

        /// <summary>
        /// Animates only enemy units flagged WasReplaced, all started together. If any switched,
        /// one deal sound plays and the coroutine waits one switch duration; otherwise it returns
        /// at once.
        /// </summary>
        private IEnumerator SwitchEnemyMulliganHandCoroutine()
        {

            var enemyTeam = BattleConstants.Team.Enemy;
            var enemyTeamDeckController = Controller.GetDeckController(enemyTeam);

            // Load Mulligan Cards on Field
            var enemyTeamHandBattleUnits = Controller.GetHandBattleUnits(enemyTeam);
            bool playSound = false;
            var enemyTeamHandBattleUnitIterator = enemyTeamHandBattleUnits.Values.GetEnumerator();
            while (enemyTeamHandBattleUnitIterator.MoveNext())
            {
                var battleUnit = enemyTeamHandBattleUnitIterator.Current;
                if (battleUnit.WasReplaced)
                {
                    StartCoroutine(Controller.CardAnimator.CardSwitchAnimation(
                        battleUnit.GetTransform(),
                        deltaSwitchCardPosition,
                        battleTimes.MulliganEnemyHand_UnitSwitch_Duration,
                        battleTimes.MulliganEnemyHand_UnitSwitch_EaseType));
                    playSound = true;
                }
            }
            if (playSound)
            {
                AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_deal);
                yield return new WaitForSeconds(battleTimes.MulliganEnemyHand_UnitSwitch_Duration);
            }
        }

        /// <summary>
        /// Flips every enemy hand card, one frame apart, and registers each with the deck
        /// controller's index by IndexInDeck.
        /// </summary>
        private IEnumerator FlipEnemyMulliganHandCoroutine()
        {
            var enemyTeam = BattleConstants.Team.Enemy;
            var enemyTeamDeckController = Controller.GetDeckController(enemyTeam);
            // Load Mulligan Cards on Field
            var enemyTeamHandBattleUnits = Controller.GetHandBattleUnits(enemyTeam);
            var enemyTeamHandBattleUnitIterator = enemyTeamHandBattleUnits.Values.GetEnumerator();
            while (enemyTeamHandBattleUnitIterator.MoveNext())
            {
                var battleUnit = enemyTeamHandBattleUnitIterator.Current;
                StartCoroutine(Controller.CardAnimator.CardFlipAnimation(battleUnit.GetTransform(),
                                                                         deltaBackCardRotation,
                                                                         battleTimes.MulliganEnemyHand_UnitFlip_Duration,
                                                                         battleTimes.MulliganEnemyHand_UnitFlip_EaseType));
                // The face switches to the mulligan view halfway through the flip, when the card
                // is edge-on.
                UnityLifeCycleActionDispatcherService.Instance.DoActionAfterDelay(battleTimes.MulliganEnemyHand_UnitFlip_Duration / 2, () =>
                {
                    battleUnit.SwitchViewToMulligan();
                });
                enemyTeamDeckController.AddToIndexing(battleUnit.IndexInDeck, battleUnit);
                yield return null;
            }
        }
        #endregion

        #region CardClickRequests

        /// <summary>
        /// Tapping toggles a card. An unmarked hand index is marked for discard; a marked one is
        /// restored.
        /// </summary>
        public void OnPlayerTap(IBattleUnit battleUnit)
        {
            if (!mulliganSlotIDs.ContainsKey(battleUnit.IndexInHand))
            {
                Controller.ErrorReporterService.ReportMessage("> BattleHandler: MulliganPhase Discard " + battleUnit.BattleCharacterId);
                OnUnitDiscardLogic(battleUnit);
            }
            else
            {
                Controller.ErrorReporterService.ReportMessage("> BattleHandler: MulliganPhase Undo Discard " + battleUnit.BattleCharacterId);
                OnUnitUndoDiscardLogic(battleUnit);
            }
        }

        /// <summary>
        /// A long tap only opens the card detail popup and leaves the selection unchanged.
        /// </summary>
        public void OnPlayerLongTap(IBattleUnit battleUnit)
        {
            Controller.ShowCardDetailPopup(battleUnit, battleUnit.GetBattleCharacter().Character.Id);
        }

        public void OnUnitDiscardLogic(IBattleUnit battleUnit)
        {
            int currentBattleUnitInHandIndex = battleUnit.IndexInHand;
            if (!mulliganSlotIDs.ContainsKey(currentBattleUnitInHandIndex))
            {

                // Marks are capped by the cards left in the pile. With PileCardsCount 3 and three
                // cards marked, a fourth tap only animates the main message.
                if (mulliganSlotIDs.Count < playerDeckController.PileCardsCount)
                {
                    mulliganSlotIDs.Add(currentBattleUnitInHandIndex, battleUnit);
                    // Taking the unit out of the speed list drops its Speed from the player's
                    // pre-mulligan total.
                    speedTeamUnits[BattleConstants.Team.Player].Remove(battleUnit);

                    OnUnitDiscardView(battleUnit);
                }
                else
                {
                    mulliganPhaseViewController.AnimateMainMessage();
                }
            }
        }

        public void OnUnitUndoDiscardLogic(IBattleUnit battleUnit)
        {
            int currentBattleUnitInHandIndex = battleUnit.IndexInHand;
            // Does nothing for a hand index that is not marked.
            if (mulliganSlotIDs.ContainsKey(currentBattleUnitInHandIndex))
            {
                mulliganSlotIDs.Remove(currentBattleUnitInHandIndex);
                speedTeamUnits[BattleConstants.Team.Player].Add(battleUnit);

                OnUnitUndoDiscardView(battleUnit);
            }
        }

        /// <summary>
        /// Recomputes speeds and the message from the already updated collections, so it must run
        /// after the logic method has changed them.
        /// </summary>
        public void OnUnitDiscardView(IBattleUnit battleUnit)
        {
            UpdateTeamSpeedsBeforeMulligan();
            UpdateMainMessage();
            battleUnit.HighlightUnit(true);
            battleUnit.SwitchViewToDefault();

            // Only the latest tap's tween runs. An earlier card's tween is killed wherever it
            // stands.
            scaleTweener?.Kill();
            scaleTweener = null;

            // A marked card shrinks to 0.9 scale. Undo scales it back to 1.
            scaleTweener = battleUnit.GetTransform()
                           .DOScale(0.9f, battleTimes.MulliganDiscard_UnitDiscardOffset_AnimationDuration)
                           .SetEase(battleTimes.MulliganDiscard_UnitDiscardOffset_EaseType);
        }

        /// <summary>
        /// Mirror of OnUnitDiscardView: unhighlights the card, returns it to the mulligan view and
        /// scales it back to 1.
        /// </summary>
        public void OnUnitUndoDiscardView(IBattleUnit battleUnit)
        {
            UpdateTeamSpeedsBeforeMulligan();
            UpdateMainMessage();
            battleUnit.HighlightUnit(false);
            battleUnit.SwitchViewToMulligan();

            scaleTweener?.Kill();
            scaleTweener = null;
            scaleTweener = battleUnit.GetTransform()
                        .DOScale(1, battleTimes.MulliganDiscard_UnitDiscardOffset_AnimationDuration)
                        .SetEase(battleTimes.MulliganDiscard_UnitDiscardOffset_EaseType);
        }

        #endregion

        #region Logic
        private IEnumerator MulliganSequence()
        {
            // From here on, autoplay toggle changes are ignored by StartAutoMulliganCard.
            currentPhaseInProgress = false;
            yield return new WaitForSeconds(battleTimes.Common_Quarter_Second);

            // The discard, replace and refill steps are skipped when no card was marked.
            if (mulliganSlotIDs.Count > 0)
            {
                // Discarded cards leave before replacements arrive, because AddNewCards reuses the
                // same hand slots.
                yield return StartCoroutine(RemoveDiscardedCards());
                yield return new WaitForSeconds(battleTimes.MulliganEnemyHand_Switch_WaitAfter);
                yield return StartCoroutine(AddNewCards());
                yield return new WaitForSeconds(battleTimes.MulliganDiscard_RemoveDiscardedCards_WaitBefore);
                yield return StartCoroutine(ReturnDiscardedCardsToPile());
                yield return new WaitForSeconds(battleTimes.MulliganDiscard_RemoveDiscardedCards_WaitAfter);
            }

            if (Controller.EnemyCanDoMulligan())
            {
                yield return StartCoroutine(SwitchEnemyMulliganHandCoroutine());
                yield return StartCoroutine(FlipEnemyMulliganHandCoroutine());
            }

            // The returned initiative result is not used here. With playAudio left false, no
            // initiative sound plays.
            UpdateTeamSpeedsAfterMulliganAndReturnResult();
            Controller.UpdateWinningTeamMessageAfterMulligan();

            if (Controller.EnemyCanDoMulligan())
            {
                yield return new WaitForSeconds(battleTimes.MulliganEnemyHand_Flip_WaitAfter);
            }

            yield return new WaitForSeconds(battleTimes.MulliganOverlay_Hide_WaitBefore);
            Controller.SetPileForMulliganEnd();
            HideMulliganPopup();

            // The result effect is not awaited, so it plays while both hands move into their play
            // slots.
            StartCoroutine(PlayMulliganResultEffect());
            AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_shuffle);

            // The enemy hand is prepared before the player hand, each with its own shuffle sound.
            yield return StartCoroutine(PrepareHandForSelection(BattleConstants.Team.Enemy));

            AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_shuffle);

            yield return StartCoroutine(PrepareHandForSelection(BattleConstants.Team.Player));

            yield return StartCoroutine(ShowTurnIndicator());
            yield return new WaitForSeconds(battleTimes.Leader_ToBattleBoard_WaitBefore);

            // The wave count is 1 or less on the first wave. There, without autoplay, class boost
            // and leader skill show; from wave 2 on they are skipped.
            bool isFirstWave = Controller.GetCurrentWaveCount() <= 1;
            if (isFirstWave && !Controller.IsAutoplayOn())
            {
                yield return StartCoroutine(ShowClassBoostSecuence());
                yield return new WaitForSeconds(battleTimes.Leader_ToBattleBoard_WaitBefore);
                // The leader sequence is built here but not played. ShowLeaderSkill appends it to
                // the skill animation.
                var showLeaderSequence = LoadLeaderWithTeam(BattleConstants.Team.Player);
                yield return StartCoroutine(ShowLeaderSkill(showLeaderSequence));
            }

            yield return new WaitForSeconds(battleTimes.Leader_ToBattleBoard_WaitAfter);

            EndPhase();
        }

        public IEnumerator PlayMulliganResultEffect()
        {
            var mulliganResultController = Controller.GetMulliganResultController();
            yield return StartCoroutine(mulliganPhaseViewController.PlayMulliganResultEffect(mulliganResultController, Controller));
        }

        /// <summary>
        /// Plays one sound for the whole discard. Each marked card then starts moving, staggered by
        /// a fixed wait.
        /// </summary>
        private IEnumerator RemoveDiscardedCards()
        {
            AudioTriggerExtensions.PlaySfx(AudioTrigger.Card_move_cards_to_discard_pile);

            IEnumerator<IBattleUnit> discardedIterator = mulliganSlotIDs.Values.GetEnumerator();
            while (discardedIterator.MoveNext())
            {
                IBattleUnit battleUnit = discardedIterator.Current;
                battleUnit.HighlightUnit(false);
                MoveCardToDiscardedPosition(battleUnit);
                yield return new WaitForSeconds(battleTimes.Mulligan_RemoveDiscardedCards_WaitBetweenCards);
            }
        }

        private void MoveCardToDiscardedPosition(IBattleUnit battleUnit)
        {
            // Reparents the card to the discard slot right away, while the move animation runs.
            // The callback passed to MoveUnit hands the unit back to the deck controller.
            Transform mulliganDiscardedSlot = playerDeckController.GetMulliganDiscardedSlot();

            StartCoroutine(cardAnimator.MoveUnit(battleUnit.GetTransform(),
                                                mulliganDiscardedSlot,
                                                battleTimes.MulliganDiscard_UnitOut_AnimationDuration,
                                                battleTimes.MulliganDiscard_UnitOut_EaseType,
                                                () =>
                                                {
                                                    playerDeckController.ReturnBattleUnit(battleUnit);
                                                }, true));

            battleUnit.Unit.transform.SetParent(mulliganDiscardedSlot);
        }

        /// <summary>
        /// Pairs marked hand indexes with the dynamic card indexes from the battle service, in the
        /// order each collection enumerates, and stops when either runs out. Example: marked
        /// positions 0 and 2 with indexes [7, 9] put card 7 at position 0 and card 9 at position 2.
        /// </summary>
        private IEnumerator AddNewCards()
        {
            var newDynamicCardIndexes = Controller.BattleService.GetMulliganDynamicCardIndexes();
            IEnumerator<int> dynamicCardIndexEnumerator = newDynamicCardIndexes.GetEnumerator();

            var usedSlots = new Dictionary<Transform, bool>();
            var mulliganSlotIterator = mulliganSlotIDs.Keys.GetEnumerator();
            while (mulliganSlotIterator.MoveNext() && dynamicCardIndexEnumerator.MoveNext())
            {
                int cardIndex = dynamicCardIndexEnumerator.Current;
                // Resolves the card index to a character from the deck's dynamic characters by
                // matching CardIndex.
                IBattleCharacter character = playerDeckController.DeckData.DynamicBattleCharacters.Find(x => x.CardIndex == cardIndex);

                var avalaibleSlot = playerDeckController.UseHandSlotByPosition(mulliganSlotIterator.Current);
                // A slot transform already filled in this pass is skipped, and the dynamic index
                // taken in this iteration is not reused.
                if (usedSlots.ContainsKey(avalaibleSlot.SlotTransform))
                    continue;

                var battleUnit = playerDeckController.AddNewBattleUnitInHandSlotByIndex(character, mulliganSlotIterator.Current);

                // Replacement cards start their entrance from the slot's own position, not from
                // the shared start position used in the opening deal.
                Vector3 newUnitPosition = avalaibleSlot.SlotTransform.transform.position;
                var cardVisualObject = battleUnit.GetTransform();
                var animationSequence = Controller.CardAnimator.CreateEntranceAnimationSequence(cardVisualObject,
                                                                                        newUnitPosition,
                                                                                        avalaibleSlot.SlotTransform,
                                                                                        battleTimes.MulliganBegin_UnitInToShowPositition_AnimationDuration,
                                                                                        battleTimes.MulliganBegin_UnitShow_Duration,
                                                                                        battleTimes.MulliganBegin_UnitShowToFinalPosition_AnimationDuration,
                                                                                        battleTimes.MulliganBegin_UnitInToShowPositition_EaseType,
                                                                                        battleTimes.MulliganBegin_UnitShowToFinalPosition_EaseType);
                animationSequence.Play();
                // Each new unit is reported to the tutorial dispatcher as it enters the hand.
                Controller.TutorialBattlePhaseDispatchService.OnNewUnitInHand(battleUnit);

                usedSlots.Add(avalaibleSlot.SlotTransform, true);
                yield return new WaitForSeconds(battleTimes.MulliganNewUnit_UnitInToMulliganHand_AnimationDuration);
            }
            yield return new WaitForSeconds(battleTimes.Mulligan_AddNewCards_WaitAfter);
        }

        /// <summary>
        /// Only the number of discarded cards goes back to the pile, not the units themselves.
        /// Three discards add 3 to the pile.
        /// </summary>
        private IEnumerator ReturnDiscardedCardsToPile()
        {
            int discardedCardsCount = mulliganSlotIDs.Count;
            playerDeckController.AddCardsToPile(discardedCardsCount);

            yield return new WaitForSeconds(battleTimes.Mulligan_ReturnDiscardedCardsToPile_WaitAfter);
        }

        private void UpdateTeamSpeedsBeforeMulligan()
        {
            int playerSpeed = CalculateTeamSpeed(BattleConstants.Team.Player);
            int enemySpeed = CalculateTeamSpeed(BattleConstants.Team.Enemy);
            Controller.UpdateTeamSpeedsBeforeMulligan(playerSpeed, enemySpeed);
        }

        /// <summary>
        /// Same totals as before the mulligan, but the controller returns whether the player won
        /// initiative. Audio plays only when asked.
        /// </summary>
        private bool UpdateTeamSpeedsAfterMulliganAndReturnResult(bool playAudio = false)
        {
            int playerSpeed = CalculateTeamSpeed(BattleConstants.Team.Player);
            int enemySpeed = CalculateTeamSpeed(BattleConstants.Team.Enemy);
            var result = Controller.UpdateTeamSpeedsAfterMulligan(playerSpeed, enemySpeed);

            if (playAudio)
            {
                PlayInitiativeResultAudio(result);
            }

            return result;
        }

        /// <summary>
        /// Sums Speed over the team's speed list and skips units with no battle character. Speeds 3
        /// and 5 plus one null character give 8; an empty list gives 0.
        /// </summary>
        private int CalculateTeamSpeed(BattleConstants.Team team)
        {
            int teamSpeed = 0;
            var teamUnits = speedTeamUnits[team];
            for (int i = 0; i < teamUnits.Count; i++)
            {
                if (teamUnits[i].GetBattleCharacter() != null)
                {
                    teamSpeed += teamUnits[i].GetBattleCharacter().Speed;
                }
            }
            return teamSpeed;
        }

        private void SetMulliganPopUpState(bool state)
        {
            // Uses Unity's object truth check, so a null or destroyed view controller is skipped.
            if (mulliganPhaseViewController)
            {
                mulliganPhaseViewController.SetPopupStateState(state);
            }
        }

        private void UpdateMainMessage()
        {
            // Cards still available to discard. Pile 3 with 1 marked gives 2 and the
            // tap-to-discard text. Pile 3 with 3 marked gives 0, which is formatted into the
            // not-enough-cards text.
            int availableCards = playerDeckController.PileCardsCount - mulliganSlotIDs.Count;
            if (availableCards > 0)
            {
                mulliganPhaseViewController.UpdateMainMessage(Controller.LocalizationService.GetStringForKey("loc_mulligan_tap_to_discard"));
            }
            else
            {
                mulliganPhaseViewController.UpdateMainMessage(string.Format(Controller.LocalizationService.GetStringForKey("loc_mulligan_not_enough_cards"), availableCards));
            }
        }

        private void HideMulliganPopup()
        {
            mulliganPhaseViewController.HideWinningTeamMessage();
            mulliganPhaseViewController.gameObject.SetActive(false);
        }

        /// <summary>
        /// Frees the team's mulligan slots first. Then each hand unit takes the hand slot at its
        /// IndexInHand and moves there linearly, one wait apart. The using block disposes the
        /// enumerator even if the coroutine is stopped.
        /// </summary>
        private IEnumerator PrepareHandForSelection(BattleConstants.Team team)
        {
            BattleDeckController deckController = Controller.GetDeckController(team);
            deckController.ReturnAllMulliganSlots();
            var inHandCardControllers = Controller.GetHandBattleUnits(team);

            using (var iterator = inHandCardControllers.Values.GetEnumerator())
            {
                while (iterator.MoveNext())
                {
                    var battleUnit = iterator.Current;

                    battleUnit.SwitchViewToHand();
                    var avalaibleSlot = deckController.UseHandSlotByPosition(battleUnit.IndexInHand, battleUnit.BattleCharacterId);
                    StartCoroutine(Controller.CardAnimator.MoveUnit(battleUnit.GetTransform(),
                                                                    avalaibleSlot.SlotTransform,
                                                                    battleTimes.MulliganEnd_UnitToHand_AnimationDuration,
                                                                    Ease.Linear,
                                                                    null, true));
                    yield return new WaitForSeconds(battleTimes.Mulligan_PrepareForHandSelection_WaitBetweenCards);
                }
            }

            yield return new WaitForSeconds(battleTimes.Mulligan_PrepareForHandSelection_WaitAfter);
        }

        /// <summary>
        /// Enabling prepares input for selection and starts the auto-mulligan timer. Disabling only
        /// switches input back and does not stop the timer; OnMulligan calls StopAutoMulligan
        /// itself.
        /// </summary>
        private void EnableMulliganLogic(bool enable)
        {
            if (enable)
            {
                playerInputStrategy.PrepareHandForMulliganSelection();
                StartAutoMulligan();
            }
            else
            {
                playerInputStrategy.PrePlayerMulliganSelection();
            }
            Controller.SetMulliganButton(enable);
        }

        /// <summary>
        /// Skipped when the cutin controller is not a ClassBoostCutinController or when the battle
        /// has no class boost.
        /// </summary>
        private IEnumerator ShowClassBoostSecuence()
        {
            var classBoostCutinController = Controller.GetClassBoostCutinController() as ClassBoostCutinController;
            if (classBoostCutinController != null)
            {
                IClassBoost classBoost = Controller.BattleClassBoost;
                if (classBoost == null)
                    yield break;

                classBoostCutinController.SetDataObject(classBoost);
                yield return StartCoroutine(classBoostCutinController.PlayAnimation());
            }
        }

        /// <summary>
        /// This method and LoadLeaderWithTeam both read the player's LeaderBattleUnit. A null
        /// leader makes both bail out, so a null sequence never reaches AppendSequence.
        /// </summary>
        private IEnumerator ShowLeaderSkill(Sequence leaderCardAnimationSequence)
        {
            var playerDeckController = Controller.GetDeckController(BattleConstants.Team.Player);
            var leaderBattleUnit = playerDeckController.LeaderBattleUnit;
            if (leaderBattleUnit == null)
                yield break;

            var leaderSkillModel = leaderBattleUnit.GetBattleCharacter().Character.LeaderActiveSkill;

            var leaderSkill = Controller.GetLeaderSkillController() as LeaderSkillController;
            if (leaderSkill != null)
            {
                leaderSkill.SetDataObject(leaderSkillModel);
                leaderSkill.AppendSequence(leaderCardAnimationSequence);
                yield return StartCoroutine(leaderSkill.PlayAnimation());
            }
        }

        private IEnumerator ShowTurnIndicator()
        {
            yield return StartCoroutine(Controller.ShowTurnIndicator());
        }

        /// <summary>
        /// True plays the initiative-won sound; false plays initiative-lost.
        /// </summary>
        private void PlayInitiativeResultAudio(bool didPlayerWinInitiative)
        {
            AudioTrigger trigger = didPlayerWinInitiative ? AudioTrigger.Initiative_won : AudioTrigger.Initiative_lost;
            trigger.PlaySfx();
        }

        private void StartAutoMulligan()
        {
            // The current autoplay state goes both to the input strategy and to the timer display.
            playerInputStrategy.BeginAutoMulligan(Controller.IsAutoplayOn());
            Controller.SetAutoMulliganTimerVisible(true, Controller.IsAutoplayOn());
        }

        private void StopAutoMulligan()
        {
            playerInputStrategy.StopAutoMulligan();
            Controller.SetAutoMulliganTimerVisible(false, Controller.IsAutoplayOn());
        }
        #endregion
    }
}
