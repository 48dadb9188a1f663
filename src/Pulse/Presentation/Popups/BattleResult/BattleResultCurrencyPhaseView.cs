/*
 * Currency phase of the result popup: it shows stars, the reward multiplier and counting gold and
 * XP values, or the PvP tier in place of the card and XP. One of the two Prepare methods stores
 * the amounts and resets the texts. StartPhaseDone then builds a single DOTween sequence from the
 * ShowRewards, ShowRewardsText and ShowCurrencyText steps, and that sequence ends by setting
 * PhaseDone. SetFinalState skips the running sequence to its end. One repeating sound handle is
 * shared by every tally, and each start is paired with a stop later in the sequence.
 */
using BridaFen.Pulse.App.BattleResult.AnimationTimes;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.Presentation.Views.EventRewardModule;
using BridaFen.Pulse.Presentation.Views.Pvp;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static BridaFen.Pulse.App.AudioModule.AudioTriggerExtensions;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    /// <summary>
    /// 戦闘終了結果報酬画面の通貨フェーズのビュークラスです。
    /// このクラスは主にPvEとPvPの結果画面で使用する通貨や経験値の獲得アニメーションや結果表示を担当します。
    /// </summary>
    public class BattleResultCurrencyPhaseView : BattleResultBasePhaseView
    {
        [SerializeField]
        private RectTransform cardDestination;

        [SerializeField]
        private Text rewardMultiplierText;

        [SerializeField]
        private Text goldEarnedText;

        [SerializeField]
        private Text goldTotalText;

        [SerializeField]
        private Text xpEarnedText;

        [SerializeField]
        private GameObject xpContainer;

        [SerializeField]
        private RankingView rankingView;

        [SerializeField]
        private Transform rewardsContainer;

        [SerializeField]
        private PvpTierView tierView;

        [SerializeField]
        private EventRewardBadgeView eventRewardBadgeView;

        /// <summary>
        /// Shared timing and easing settings, fetched in Awake.
        /// </summary>
        private BattleResultAnimationTimes times;

        private int stars;
        private float goldMulti;
        private float xpMulti;
        private int goldAmount;
        private int xpAmount;
        /// <summary>
        /// The player's gold total after this reward; the total before it is derived from this
        /// value minus goldAmount.
        /// </summary>
        private int newGoldTotalAmount;

        /// <summary>
        /// Created only by StartPhaseDone, so SetFinalState depends on StartPhaseDone having run
        /// first.
        /// </summary>
        private Sequence currentSequence;
        private AudioManager.RepeatingSfx xpSound;

        #region Unity event functions

        private void Awake()
        {
            times = BattleResultAnimationTimes.Instance;
        }

        #endregion Unity event functions

        /// <summary>
        /// Returns false when it had to force a running sequence to its end, and true when nothing
        /// was playing. Complete(true) also fires the callbacks still pending, including the sound
        /// stops and SetPhaseDone.
        /// </summary>
        public bool SetFinalState()
        {
            if (currentSequence.IsPlaying())
            {
                currentSequence.Complete(true);
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// PvE setup: it hides the tier view, shows the card slot and XP row, and seats the card.
        /// With cardAnimiaion false, the card is reset to the slot's origin at scale one. With it
        /// true, MoveCard with duration 0 snaps the card to the slot's world position and local
        /// scale.
        /// </summary>
        public void PreparePvePhase(Transform card, bool cardAnimiaion, int stars, float goldMulti, float xpMulti, int goldAmount, int xpAmount, int newGoldTotalAmount, IEventReward pveEventReward)
        {
            tierView.gameObject.SetActive(false);
            cardDestination.gameObject.SetActive(true);

            PreparePhase(stars, goldMulti, goldAmount, newGoldTotalAmount);

            this.xpMulti = xpMulti;
            this.xpAmount = xpAmount;

            xpEarnedText.text = string.Empty;
            xpContainer.SetActive(true);

            if (!cardAnimiaion)
            {
                SetCardValues(card, cardDestination);
            }
            else
            {
                MoveCard(card, cardDestination, 0f);
            }

            // The badge view is optional, so each branch first checks that it is assigned; a null
            // reward hides the badge.
            if (pveEventReward != null)
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(true);
                    eventRewardBadgeView.Setup(pveEventReward);
                }
            }
            else
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// PvP setup: it hides the XP row and card slot, and shows the tier view and, if a season
        /// is given, the event badge. It does not assign xpAmount or xpMulti.
        /// </summary>
        public void PreparePvpPhase(IPvpTiers pvpTiers, int stars, float goldMulti, int goldAmount, int newGoldTotalAmount, IPvpSeason pvpSeason)
        {
            PreparePhase(stars, goldMulti, goldAmount, newGoldTotalAmount);
            xpContainer.SetActive(false);

            cardDestination.gameObject.SetActive(false);
            tierView.gameObject.SetActive(true);
            tierView.SetTier(pvpTiers);

            if (pvpSeason != null)
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(true);
                    eventRewardBadgeView.Setup(pvpSeason);
                }
            }
            else
            {
                if (eventRewardBadgeView != null)
                {
                    eventRewardBadgeView.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shared setup for both modes: it stores the gold values, lights the stars and hides the
        /// rewards container and texts until StartPhaseDone reveals them.
        /// </summary>
        private void PreparePhase(int stars, float goldMulti, int goldAmount, int newGoldTotalAmount)
        {
            this.stars = stars;
            this.goldMulti = goldMulti;
            this.goldAmount = goldAmount;
            this.newGoldTotalAmount = newGoldTotalAmount;

            ShowStars();

            rewardsContainer.gameObject.SetActive(false);

            goldEarnedText.text = string.Empty;
            goldTotalText.text = string.Empty;
        }

        /// <summary>
        /// Builds and plays the phase animation: a 0.5 s pause, the rewards slide-in, then the gold
        /// and XP tallies, and finally SetPhaseDone. When goldMulti is 0 or less the tallies are
        /// skipped, which also keeps ShowCurrencyText from dividing by zero.
        /// </summary>
        public void StartPhaseDone()
        {
            currentSequence = DOTween.Sequence();

            currentSequence.AppendInterval(0.5f);
            ShowRewards();

            if (goldMulti > 0)
            {
                ShowRewardsText();
            }
            currentSequence.AppendCallback(() => { SetPhaseDone(); });

            currentSequence.Play();
        }

        private void ShowStars()
        {
            // For example, a multiplier of 1.5 is shown as "1.5x".
            rewardMultiplierText.text = goldMulti + "x";

            // Turns on points 0 through stars-1 and turns none off, so stars of 0 or less lights
            // nothing.
            for (var i = 0; i < stars; i++)
            {
                rankingView.TurnOnPoint(i);
            }
        }

        /// <summary>
        /// The container is shown and moved at once, when the sequence is built, to its layout
        /// position plus leftPosition.x (1000 units left). Only the slide back to its layout
        /// position is queued in the sequence.
        /// </summary>
        private void ShowRewards()
        {
            rewardsContainer.gameObject.SetActive(true);
            var targetPosition = rewardsContainer.localPosition;

            var startPosition = targetPosition;
            startPosition.x += leftPosition.x;
            rewardsContainer.localPosition = startPosition;

            currentSequence.Append(
                rewardsContainer.DOLocalMove(targetPosition, times.Currency_starMove_duration).SetEase(times.Currency_starMove_easeType)
            );
        }

        private void ShowRewardsText()
        {
            // For example, newGoldTotalAmount 1200 with goldAmount 200 gives a previous total of
            // 1000.
            var previousGold = newGoldTotalAmount - goldAmount;

            currentSequence.AppendCallback(() =>
                                           {
                                               goldTotalText.text = string.Empty + previousGold;
                                           });

            // First tallies the earned text from its unmultiplied value up to goldAmount.
            ShowCurrencyText(goldAmount, goldMulti, goldEarnedText);

            currentSequence.AppendInterval(times.Currency_afterShowingText_waitDuration);

            currentSequence.AppendCallback(() => { xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating(); });

            // Then the earned text counts down from goldAmount to 0 while the joined tween counts
            // the total up from the previous total to the new total, so the reward appears to flow
            // into the total.
            currentSequence.Append(
                DG.Tweening.DOTween.To(x =>
                                       {
                                           goldEarnedText.text = x.ToString("0");
                                       }, goldAmount, 0, times.Currency_rewardsTextChange_duration).SetEase(times.Currency_rewardsTextChange_easeType)
            );
            currentSequence.Join(
                DG.Tweening.DOTween.To(x =>
                                       {
                                           goldTotalText.text = x.ToString("0");
                                       }, previousGold, newGoldTotalAmount, times.Currency_rewardsTextChange_duration).SetEase(times.Currency_rewardsTextChange_easeType)
            );

            currentSequence.AppendCallback(() => { xpSound.Stop(); });
            currentSequence.AppendInterval(times.Currency_afterShowingText_waitDuration);

            // The XP tally is appended only when both the amount and the multiplier are positive;
            // the multiplier check also avoids a division by zero in ShowCurrencyText.
            if (xpAmount > 0 && xpMulti > 0)
            {
                ShowCurrencyText(xpAmount, xpMulti, xpEarnedText);
            }
        }

        /// <summary>
        /// Appends a tally from the unmultiplied amount to the final amount on the given text. The
        /// unmultiplied amount is the final amount divided by the multiplier and truncated; for
        /// example, 150 at 1.5 gives 100. If that equals the final amount, as at a multiplier of 1,
        /// only a wait is appended.
        /// </summary>
        private void ShowCurrencyText(int finalCurrencyAmount, float currencyMult, Text currencyText)
        {
            var previousCurrencyAmount = (int)(finalCurrencyAmount / currencyMult);

            currentSequence.AppendCallback(() =>
                                           {
                                               currencyText.text = string.Empty + previousCurrencyAmount;
                                           });

            if (previousCurrencyAmount != finalCurrencyAmount)
            {
                // The multiplier text scales to the initial scale before the count and to the
                // final scale after it, framing the tally.
                currentSequence.Append(
                    rewardMultiplierText.transform.DOScale(times.Currency_starContainer_initialScale, times.Currency_starContainerScale_duration).SetEase(times.Currency_starContainerScale_easeType)
                );

                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);

                currentSequence.AppendCallback(() => { xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating(); });

                currentSequence.Append(
                    DG.Tweening.DOTween.To(x =>
                                           {
                                               currencyText.text = x.ToString("0");
                                           }, previousCurrencyAmount, finalCurrencyAmount, times.Currency_rewardsTextChange_duration).SetEase(Ease.Linear)
                );

                currentSequence.AppendCallback(() => { xpSound.Stop(); });

                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);

                currentSequence.Append(
                    rewardMultiplierText.transform.DOScale(times.Currency_starContainer_finalScale, times.Currency_starContainerScale_duration).SetEase(times.Currency_starContainerScale_easeType)
                );
            }
            else
            {
                currentSequence.AppendInterval(times.Currency_rewardsTextChange_waitDuration);
            }
        }
    }
}
