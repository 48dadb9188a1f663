/*
 * Plays the star-ranking phase of the battle result. A DOTween sequence reveals each star with its
 * caption and sound, then the gold multiplier, then optional unlock texts, and finally calls
 * SetPhaseDone. PreparePvePhase and PreparePvpPhase both reset the texts through PreparePhase;
 * they differ only in showing the card or the PvP tier view. StartPhaseDone builds and plays the
 * sequence, which SetFinalState can later complete.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.BattleResult;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Presentation.Views;
using BridaFen.Pulse.Presentation.Views.Pvp;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using AnimationTimes = BridaFen.Pulse.App.BattleResult.AnimationTimes;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    public class BattleResultRankingPhaseView : BattleResultBasePhaseView
    {
        [SerializeField] private RectTransform cardDestination;
        [SerializeField] private Text rewardMultiplierInfoText;
        [SerializeField] private Text rewardMultiplierText;
        [SerializeField] private Text rankingTypeText;
        [SerializeField] private Text achievement1Text;
        [SerializeField] private Text achievement2Text;
        [SerializeField] private RankingView rankingView;
        [SerializeField] private PvpTierView tierView;

        private AnimationTimes.BattleResultAnimationTimes times;
        private int stars;
        private float goldMulti;
        private bool altModeUnlocked;
        private string[] starsTexts;
        /// <summary>
        /// Built anew on every StartPhaseDone call.
        /// </summary>
        private Sequence currentSequence;

        void Awake()
        {
            times = AnimationTimes.BattleResultAnimationTimes.Instance;
        }

        public void PreparePvePhase(Transform card, bool cardAnimiaion, int stars, float goldMulti, bool altModeUnlocked, string[] starsTexts)
        {
            PreparePhase(stars, goldMulti, altModeUnlocked, starsTexts);
            tierView.gameObject.SetActive(false);
            cardDestination.gameObject.SetActive(true);
            // Without animation the card is placed at cardDestination at once; otherwise it moves
            // there over the base class's transition duration.
            if (!cardAnimiaion)
            {
                SetCardValues(card, cardDestination);
            }
            else
            {
                MoveCard(card, cardDestination, transitionDuration);
            }
        }

        public void PreparePvpPhase(IPvpTiers pvpTiers, int stars, float goldMulti, bool altModeUnlocked, string[] starsTexts)
        {
            PreparePhase(stars, goldMulti, altModeUnlocked, starsTexts);
            cardDestination.gameObject.SetActive(false);
            tierView.gameObject.SetActive(true);
            tierView.SetTier(pvpTiers);
        }

        private void PreparePhase(int stars, float goldMulti, bool altModeUnlocked, string[] starsTexts)
        {
            this.stars = stars;
            this.goldMulti = goldMulti;
            this.starsTexts = starsTexts;
            // ShowRewardAchievements adds nothing while this is false.
            this.altModeUnlocked = altModeUnlocked;
            // Texts are cleared and hidden here and revealed only as the sequence plays.
            rewardMultiplierText.text = string.Empty;
            rankingTypeText.text = string.Empty;
            rewardMultiplierInfoText.gameObject.SetActive(false);
            achievement1Text.gameObject.SetActive(false);
            achievement2Text.gameObject.SetActive(false);
        }

        public bool SetFinalState()
        {
            if (currentSequence.IsPlaying())
            {
                // Complete(true) also fires the sequence's remaining callbacks, so star sounds,
                // caption changes and SetPhaseDone still happen when the player skips.
                currentSequence.Complete(true);
                return false;
            }

            return true;
        }

        public void StartPhaseDone()
        {
            currentSequence = DOTween.Sequence();
            // Half-second pause before the first star.
            currentSequence.AppendInterval(times.Common_Half_Second);
            ShowStars();
            ShowRewardMultiplier();
            ShowRewardAchievements();
            currentSequence.AppendCallback(() => { SetPhaseDone(); });
            currentSequence.Play();
        }

        private void ShowStars()
        {
            // For each star: fade the caption out, swap its text, fade it back in, play the star's
            // sound and light the matching point, then pause for half a star duration. starsTexts
            // needs at least stars entries.
            for (int i = 0; i < stars; i++)
            {
                currentSequence.Append(rankingTypeText.DOFade(0, times.Ranking_starAppear_duration * 0.5f));
                // Copy of i so each callback uses its own star; a closure over the for-loop
                // variable would read its last value.
                int starIndex = i;
                currentSequence.AppendCallback(() => { rankingTypeText.text = starsTexts[starIndex]; });
                currentSequence.Append(rankingTypeText.DOFade(1, times.Ranking_starAppear_duration));
                currentSequence.AppendCallback(() => { PlayStarSound(starIndex); });
                currentSequence.Join(rankingView.StartTurnOnPointAnimation(i, times.Ranking_starAppear_duration, times.Ranking_starAppear_easeType));
                currentSequence.AppendInterval(times.Ranking_starAppear_duration * 0.5f);
            }

            // Leaves the caption faded out after the last star.
            currentSequence.Append(rankingTypeText.DOFade(0, times.Ranking_starAppear_duration * 0.5f).SetEase(times.Ranking_textAppear_easeType));
        }

        private void ShowRewardMultiplier()
        {
            // The text is set inside a callback, so it changes only when the sequence reaches this
            // point; for example, goldMulti 2 gives "2x".
            currentSequence.AppendCallback(() => { rewardMultiplierText.text = goldMulti + "x"; });
            currentSequence.Append(ShowText(rewardMultiplierText));
            // The info text fades in together with the multiplier.
            currentSequence.Join(ShowText(rewardMultiplierInfoText));
        }

        private void ShowRewardAchievements()
        {
            if (altModeUnlocked)
            {
                currentSequence.AppendCallback(() => { AudioTrigger.Unlock.PlaySfx(); });
                currentSequence.Append(ShowText(achievement1Text));
                currentSequence.Append(ShowText(achievement2Text));
            }
        }

        private Tweener ShowText(Text text)
        {
            // Activation and zero alpha happen while the sequence is being built, so the text
            // exists but stays invisible until its fade plays.
            text.gameObject.SetActive(true);
            Color textColor = text.color;
            textColor.a = 0;
            text.color = textColor;
            return text.DOFade(1, times.Ranking_textAppear_duration);
        }

        private void PlayStarSound(int index)
        {
            AudioTrigger sfx = AudioTrigger.NONE;
            // Only the first three stars have a sound; any later index maps to NONE and plays
            // nothing.
            switch (index)
            {
                case 0:
                    sfx = AudioTrigger.Tally_star_1;
                    break;
                case 1:
                    sfx = AudioTrigger.Tally_star_2;
                    break;
                case 2:
                    sfx = AudioTrigger.Tally_star_3;
                    break;
                default:
                    sfx = AudioTrigger.NONE;
                    break;
            }

            if (AudioTrigger.NONE != sfx)
            {
                sfx.PlaySfx();
            }
        }
    }
}
