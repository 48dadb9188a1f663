/*
 * Plays the PvP result animation, moving earned rank points one at a time from an "earned" ranking
 * bar into the tier's total bar, then showing the final tier. PreparePhase fills the labels and
 * starts the show coroutine, which lights every earned point and then waits. StartPhaseDone
 * releases that wait after a short delay. Each obtained tier is animated in list order, and a
 * shared cursor walks the earned bar across all tiers. SetFinalState lets the popup skip ahead: it
 * stops coroutines and tweens and snaps both bars to the last tier's values, and the continue
 * button becomes visible on either path.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.BattleResult;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PvpModule;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.Presentation.Views.Pvp;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using AnimationTimes = BridaFen.Pulse.App.BattleResult.AnimationTimes;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    public class BattleResultPvpPhaseView : BattleResultBasePhaseView
    {
        /// <summary>
        /// Used only to pick the localized label for points won or lost.
        /// </summary>
        [Inject] private ILocalizationService _localizationService;

        /// <summary>
        /// Hidden in Awake and shown by FinishShowCoroutine once the points are done.
        /// </summary>
        [SerializeField] private GameObject continueButton;
        [SerializeField] private Text nextTierText;
        [SerializeField] private GameObject nextTierContainer;
        [SerializeField] private Text pointsEarnedText;
        [SerializeField] private RankingView rankingEarnedView;
        [SerializeField] private RankingView rankingTotalView;
        [SerializeField] private PvpAnimatedTierView tierView;
        [SerializeField] private CanvasGroup elementsCotainer;

        private AnimationTimes.BattleResultAnimationTimes times;
        private BattleResultPopupView battleResultPopupView;
        private bool win;
        /// <summary>
        /// Gate opened by StartPhaseDoneCoroutine; ShowPointsByTier spins on it before moving any
        /// point.
        /// </summary>
        private bool transitionReady;
        private List<IPvpObtainedTier> obtainedTiers;
        /// <summary>
        /// Cursor into rankingEarnedView's points. It is a field so that it carries over from one
        /// tier to the next; it rises on a win and falls on a loss.
        /// </summary>
        private int earnedPointIndex;
        /// <summary>
        /// True only while ShowPointsCoroutine runs; FinishShowCoroutine uses it to tell a skip
        /// from a natural end.
        /// </summary>
        private bool showingPoints;
        /// <summary>
        /// Tweens started by ShowPointsByTier and not yet awaited to completion, so a skip can kill
        /// them mid-flight.
        /// </summary>
        private List<Tween> currentAnimations = new List<Tween>();

        void Awake()
        {
            times = AnimationTimes.BattleResultAnimationTimes.Instance;
            continueButton.SetActive(false);
        }

        /// <summary>
        /// Returns false after skipping a running point animation to its end state, and true when
        /// no points were animating, so the caller knows whether this call was used up by the skip.
        /// </summary>
        public bool SetFinalState()
        {
            if (showingPoints)
            {
                battleResultPopupView.SetFinishPhaseButtonActive(false);
                FinishShowCoroutine();
                return false;
            }

            return true;
        }

        /// <summary>
        /// obtainedTiers needs at least one entry: the first tier is shown at once and the last one
        /// at the end. remainingPoints only feeds the next-tier label, which is hidden when
        /// isLastTier is true.
        /// </summary>
        public void PreparePhase(BattleResultPopupView battleResultPopupView, List<IPvpObtainedTier> obtainedTiers, int remainingPoints, bool isLastTier, bool win)
        {
            this.obtainedTiers = obtainedTiers;
            this.win = win;
            this.battleResultPopupView = battleResultPopupView;

            nextTierContainer.SetActive(!isLastTier);
            nextTierText.text = string.Empty + remainingPoints;
            pointsEarnedText.text = _localizationService.GetStringForKey(this.win ? "loc_pvp_stars_earned" : "loc_pvp_stars_lost");
            tierView.SetTier(obtainedTiers[0].Tier);
            // The coroutine runs synchronously up to its first yield, so the earned bar is already
            // lit when this call returns.
            StartCoroutine(StartShowCoroutine());
            transitionReady = false;
        }

        public void StartPhaseDone()
        {
            StartCoroutine(StartPhaseDoneCoroutine());
        }

        /// <summary>
        /// Opens the transitionReady gate 0.6 seconds after StartPhaseDone is called.
        /// </summary>
        private IEnumerator StartPhaseDoneCoroutine()
        {
            yield return new WaitForSeconds(0.6f);
            transitionReady = true;
        }

        IEnumerator StartShowCoroutine()
        {
            showingPoints = true;
            yield return StartCoroutine(ShowPointsCoroutine());
            showingPoints = false;
            // Reached only when the animation was not skipped. showingPoints is already false
            // here, so FinishShowCoroutine takes its plain branch.
            FinishShowCoroutine();
        }

        private void FinishShowCoroutine()
        {
            if (showingPoints)
            {
                // Stops StartShowCoroutine and every nested per-tier coroutine, so none of them
                // resumes and overwrites the snapped state set below.
                StopAllCoroutines();
                showingPoints = false;
                StopAllAnimations();
                SetPointsFinalState();
            }
            else
            {
                ShowFinalTier();
            }

            continueButton.SetActive(true);
        }

        private void ShowFinalTier()
        {
            // SetTier reports whether the displayed tier changed; only then is elementsCotainer
            // faded out.
            bool changedTier = tierView.SetTier(obtainedTiers[obtainedTiers.Count - 1].Tier);
            if (changedTier) elementsCotainer.DOFade(0, times.Pvp_tierAnimElementsDisappear_duration).SetEase(times.Pvp_tierAnimElementsDisappear_easeType);
        }

        private void SetPointsFinalState()
        {
            // Passing false leaves the earned bar with its slots enabled but all dark, because by
            // the final state every earned point has moved into the total bar.
            SetEarnedPointsFinalState(false);
            SetTotalPointsFinalState();
        }

        private void SetTotalPointsFinalState()
        {
            ShowFinalTier();
            IPvpObtainedTier newTier = obtainedTiers[obtainedTiers.Count - 1];
            // Uses the last tier's values and the same highlight ranges that ShowPointsByTier
            // animates: start current minus earned on a win, start current on a loss, each with
            // count earned.
            rankingTotalView.EnablePoints(newTier.TotalTierPoints);
            rankingTotalView.TurnOnPoints(newTier.CurrentTierPoints);
            if (win)
            {
                rankingTotalView.HighLightPositive(newTier.CurrentTierPoints - newTier.EarnedTierPoints, newTier.EarnedTierPoints);
            }
            else
            {
                rankingTotalView.HighLightNegative(newTier.CurrentTierPoints, newTier.EarnedTierPoints);
            }
        }

        private int SetEarnedPointsFinalState(bool showPoints)
        {
            // Sums over every obtained tier, because the earned bar holds the points of all tiers
            // together.
            int earnedPoints = 0;
            for (int i = 0; i < obtainedTiers.Count; i++)
            {
                earnedPoints += obtainedTiers[i].EarnedTierPoints;
            }

            rankingEarnedView.EnablePoints(earnedPoints);
            // true at the start of the show, when every earned point is lit and waiting to move;
            // false for the final state.
            if (showPoints)
            {
                rankingEarnedView.TurnOnPoints(earnedPoints);
            }
            else
            {
                rankingEarnedView.TurnOffAll();
            }

            if (win)
            {
                rankingEarnedView.HighLightPositive(0, earnedPoints);
            }
            else
            {
                rankingEarnedView.HighLightNegative(0, earnedPoints);
            }

            return earnedPoints;
        }

        IEnumerator ShowPointsCoroutine()
        {
            int totalEarnedPoints = SetEarnedPointsFinalState(true);
            // On a win, points leave the earned bar from its first slot upward; on a loss, from
            // its last slot downward. For example, 3 lost points start at index 2.
            earnedPointIndex = !win ? totalEarnedPoints - 1 : 0;

            for (int tierIndex = 0; tierIndex < obtainedTiers.Count; tierIndex++)
            {
                IPvpObtainedTier obtainedTier = obtainedTiers[tierIndex];
                // Tiers play strictly one after another, each waiting for its own coroutine to
                // finish.
                yield return StartCoroutine(ShowPointsByTier(obtainedTier));
            }
        }

        IEnumerator ShowPointsByTier(IPvpObtainedTier obtainedTier)
        {
            int earnedPoints = obtainedTier.EarnedTierPoints;
            int currentPoints = obtainedTier.CurrentTierPoints;
            int totalPoints = obtainedTier.TotalTierPoints;

            // Each tier redraws the total bar with its own slot count, replacing the previous
            // tier's bar.
            rankingTotalView.EnablePoints(totalPoints);
            if (win)
            {
                // Lights the points held before this match. For example, current 5 and earned 3
                // lights 2 slots, then animates slots 2, 3 and 4.
                rankingTotalView.TurnOnPoints(currentPoints - earnedPoints);
                rankingTotalView.HighLightPositive(currentPoints - earnedPoints, earnedPoints); 
                while (!transitionReady)
                {
                    yield return null;
                }

                int totalPointIndex = currentPoints - earnedPoints;
                while (totalPointIndex < currentPoints)
                {
                    Tweener earnedPointDisappear = rankingEarnedView.StartTurnOffPointAnimation(earnedPointIndex, times.Pvp_starDisappear_duration, times.Pvp_starDisappear_easeType);
                    Tweener totalPointAppear = rankingTotalView.StartTurnOnPointAnimation(totalPointIndex, times.Pvp_starAppear_duration, times.Pvp_starAppear_easeType);
                    AddAnimation(earnedPointDisappear);
                    AddAnimation(totalPointAppear);
                    // Only the appear tween is awaited; the disappear tween runs alongside it.
                    yield return totalPointAppear.WaitForCompletion();
                    RemoveAnimation(earnedPointDisappear);
                    RemoveAnimation(totalPointAppear);
                    earnedPointIndex++;
                    totalPointIndex++;
                }
            }
            else
            {
                // Starts from the points held before the loss. For example, current 4 and earned 2
                // lights 6 slots, then turns off slots 5 and 4 from the top down.
                rankingTotalView.TurnOnPoints(currentPoints + earnedPoints);
                rankingTotalView.HighLightNegative(currentPoints, earnedPoints); 
                while (!transitionReady)
                {
                    yield return null;
                }

                int totalStarIndex = currentPoints + earnedPoints - 1;
                while (totalStarIndex >= currentPoints)
                {
                    Tweener earnedPointDisappear = rankingEarnedView.StartTurnOffPointAnimation(earnedPointIndex, times.Pvp_starDisappear_duration, times.Pvp_starDisappear_easeType);
                    Tweener totalPointDisappear = rankingTotalView.StartTurnOffPointAnimation(totalStarIndex, times.Pvp_starDisappear_duration, times.Pvp_starDisappear_easeType);
                    AddAnimation(earnedPointDisappear);
                    AddAnimation(totalPointDisappear);
                    yield return totalPointDisappear.WaitForCompletion();
                    RemoveAnimation(earnedPointDisappear);
                    RemoveAnimation(totalPointDisappear);
                    earnedPointIndex--;
                    totalStarIndex--;
                }
            }
        }

        private void AddAnimation(Tweener animation)
        {
            currentAnimations.Add(animation);
        }

        private void RemoveAnimation(Tweener animation)
        {
            currentAnimations.Remove(animation);
        }

        private void StopAllAnimations()
        {
            // Kills every tween still listed; tweens that already finished were removed after
            // their wait.
            for (int i = 0; i < currentAnimations.Count; i++)
            {
                currentAnimations[i].Kill();
            }
        }
    }
}
