/*
 * Guild war reward phase of the result popup. PreparePvpPhase switches the victory or defeat
 * presentation state and stores the EP values. StartPhaseDone then plays one sequence: the EP bar
 * fills with the base amount, the EP total counts up, and the continue button appears.
 * SetFinalState skips that sequence to its end. Unlike the currency phase, the sequence here never
 * calls SetPhaseDone.
 */
using BridaFen.Pulse.App.BattleResult.AnimationTimes;
using BridaFen.Pulse.App.UI;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.PresentationStates.States;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static BridaFen.Pulse.App.AudioModule.AudioTriggerExtensions;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面のギルド戦報酬フェーズのビュークラスです。
    /// </summary>
    public class BattleResultGuildWarRewardPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private DynamicColorBarController epBar;

        [SerializeField]
        private Text maxBattleEpsText;

        [SerializeField]
        private Text epMultText;

        [SerializeField]
        private Text epTotalText;

        [SerializeField]
        private GameObject continueButton;

        [SerializeField]
        private BasePresentationState victoryState;

        [SerializeField]
        private BasePresentationState defeatState;

        #region Private members

        private BattleResultAnimationTimes times;

        /// <summary>
        /// Upper limit of the EP bar; the bar shows earned EP divided by this value.
        /// </summary>
        private int maxBattleEp;
        private int epEarnedBase;
        private int previousEpAmount;
        private int newEpAmount;

        private Sequence currentSequence;
        private AudioManager.RepeatingSfx xpSound;
        private BattleResultPopupView battleResultPopupView;

        #endregion Private members

        #region Unity event functions

        private void Awake()
        {
            times = BattleResultAnimationTimes.Instance;
            // The continue button stays hidden until the end of the sequence built in
            // StartPhaseDone.
            continueButton.SetActive(false);
        }

        #endregion Unity event functions

        /// <summary>
        /// Hides the finish-phase button before completing the sequence with callbacks, so the
        /// final callback shows the continue button and hides the finish button again. Returns
        /// false when it skipped a running sequence and true when nothing was playing.
        /// currentSequence exists only after StartPhaseDone.
        /// </summary>
        public bool SetFinalState()
        {
            if (currentSequence.IsPlaying())
            {
                battleResultPopupView.SetFinishPhaseButtonActive(false);
                currentSequence.Complete(true);

                return false;
            }

            return true;
        }

        public void PreparePvpPhase(BattleResultPopupView battleResultPopupView, bool win, float epMultiplier, int epEarnedBase, int previousEpAmount, int newEpAmount, int maxBattleEp)
        {
            this.battleResultPopupView = battleResultPopupView;

            // Exactly one of the two states is entered and the other is exited, so reusing the
            // panel after a previous result flips it cleanly.
            if (win)
            {
                victoryState.EnterState();
                defeatState.ExitState();
            }
            else
            {
                victoryState.ExitState();
                defeatState.EnterState();
            }

            this.epEarnedBase = epEarnedBase;
            this.previousEpAmount = previousEpAmount;
            this.newEpAmount = newEpAmount;
            this.maxBattleEp = maxBattleEp;
            // The texts start from the prepared values and the bar from zero; the sequence
            // animates them from there.
            maxBattleEpsText.text = string.Empty + this.maxBattleEp;

            epMultText.text = string.Empty + epMultiplier;
            epTotalText.text = string.Empty + this.previousEpAmount;
            // epMultiplier is only displayed here; the amounts passed in are used as given and not
            // multiplied again.
            epBar.SetProgress(0, "0");
        }

        /// <summary>
        /// Builds and plays the sequence: a 0.5 s pause, the EP tallies, then a callback that shows
        /// the continue button and hides the popup's finish-phase button.
        /// </summary>
        public void StartPhaseDone()
        {
            currentSequence = DOTween.Sequence();

            currentSequence.AppendInterval(0.5f);
            ShowRewardsText();

            currentSequence.AppendCallback(() =>
                                           {
                                               continueButton.SetActive(true);
                                               battleResultPopupView.SetFinishPhaseButtonActive(false);
                                           });

            currentSequence.Play();
        }

        private void ShowRewardsText()
        {
            currentSequence.AppendCallback(() => { xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating(); });

            // The bar counts from 0 to epEarnedBase. For example, with maxBattleEp 50 and 30
            // earned, the bar ends at 0.6 labelled "30". With maxBattleEp 0 the ratio is not a
            // finite number.
            currentSequence.Append(
                DG.Tweening.DOTween.To(x => { epBar.SetProgress(x / maxBattleEp, x.ToString("0")); }, 0f, epEarnedBase, times.Ep_barFill_duration).SetEase(times.Ep_barFill_easeType)
            );

            currentSequence.AppendCallback(() => { xpSound.Stop(); });
            currentSequence.AppendInterval(times.Currency_afterShowingText_waitDuration);

            currentSequence.AppendCallback(() => { xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating(); });

            // After a pause, the total text counts from previousEpAmount to newEpAmount, with the
            // repeating tally sound around it.
            currentSequence.Append(
                DG.Tweening.DOTween.To(x =>
                                       {
                                           epTotalText.text = x.ToString("0");
                                       }, previousEpAmount, newEpAmount, times.Currency_rewardsTextChange_duration).SetEase(times.Currency_rewardsTextChange_easeType)
            );

            currentSequence.AppendCallback(() => { xpSound.Stop(); });
            currentSequence.AppendInterval(times.Currency_afterShowingText_waitDuration);
        }

        /// <summary>
        /// Appends a tally from previousCurrencyAmount to finalCurrencyAmount on the given text,
        /// framed by the multiplier text scaling to its initial and final scales. When the two
        /// amounts are equal, only a wait is appended. currencyMult is not read.
        /// </summary>
        private void ShowCurrencyText(int previousCurrencyAmount, int finalCurrencyAmount, float currencyMult, Text currencyText)
        {
            currentSequence.AppendCallback(() =>
                                           {
                                               currencyText.text = string.Empty + previousCurrencyAmount;
                                           });

            if (previousCurrencyAmount != finalCurrencyAmount)
            {
                currentSequence.Append(
                    epMultText.transform.DOScale(times.Currency_starContainer_initialScale, times.Currency_starContainerScale_duration).SetEase(times.Currency_starContainerScale_easeType));

                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);

                currentSequence.AppendCallback(() => { xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating(); });

                currentSequence.Append(
                    DG.Tweening.DOTween.To(x =>
                                           {
                                               currencyText.text = x.ToString("0");
                                           }, previousCurrencyAmount, finalCurrencyAmount, times.Currency_rewardsTextChange_duration)
                                   .SetEase(Ease.Linear)
                );

                currentSequence.AppendCallback(() => { xpSound.Stop(); });
                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);

                currentSequence.Append(
                    epMultText.transform.DOScale(times.Currency_starContainer_finalScale, times.Currency_starContainerScale_duration).SetEase(times.Currency_starContainerScale_easeType));
            }
            else
            {
                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);
            }
        }
    }
}
