/*
 * Animates the experience gained after a battle. The leader card and each deck card fill their XP
 * bars from their level and XP before the stage to their values after it, leveling up along the
 * way. PreparePhase places the cards and sets their starting bars. StartPhaseDone joins every
 * card's bar animation into one DOTween sequence, together with a counter that drops from the
 * earned XP to zero over the longest card's animation time. A repeating coin/XP sound runs until
 * the sequence's final callback, and SetFinalState completes the sequence at once when the player
 * skips.
 */
using System.Collections.Generic;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.App.BattleResult;
using BridaFen.Pulse.App.Controllers.GamerControllers;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.StageModule;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using AnimationTimes = BridaFen.Pulse.App.BattleResult.AnimationTimes;

namespace BridaFen.Pulse.Presentation.Popups.BattleResult
{
    public class BattleResultXpPhaseView : BattleResultBasePhaseView
    {
        [SerializeField] private GameObject continueButton;
        [SerializeField] private RectTransform cardDestination;
        /// <summary>
        /// One destination per deck card, matched by index; PreparePhase needs at least as many
        /// entries as deckCards.
        /// </summary>
        [SerializeField] private RectTransform[] deckDestination;
        [SerializeField] private Text xpEarnedText;

        private AnimationTimes.BattleResultAnimationTimes times;

        private ICharacterService characterService;
        private BattleResultPopupView battleResultPopupView;

        private int xpAmount;
        private CharacterView leaderCard;
        private List<CharacterView> deckCards;

        private Sequence currentSequence;
        private AudioManager.RepeatingSfx xpSound;

        /// <summary>
        /// Longest single-card XP animation, recomputed in StartPhaseDone; it sets the counter's
        /// duration.
        /// </summary>
        private float maxXpAnimDuration = float.MinValue;

        void Awake()
        {
            times = AnimationTimes.BattleResultAnimationTimes.Instance;
            continueButton.SetActive(false);
        }

        public bool SetFinalState()
        {
            if (currentSequence.IsPlaying())
            {
                // Complete(true) runs the end callback, which stops the sound and shows the
                // continue button.
                battleResultPopupView.SetFinishPhaseButtonActive(false);
                currentSequence.Complete(true);
                return false;
            }

            return true;
        }

        public void PreparePhase(ICharacterService characterService, BattleResultPopupView battleResultPopupView, CharacterView leaderCard, List<CharacterView> deckCards, int xpAmount)
        {
            this.characterService = characterService;
            this.battleResultPopupView = battleResultPopupView;
            this.leaderCard = leaderCard;
            this.deckCards = deckCards;
            this.xpAmount = xpAmount;
            xpEarnedText.text = string.Empty + xpAmount;

            // Only the XP controller's transform is placed, at once, with no move animation.
            SetCardValues(leaderCard.cardXpController.transform, cardDestination);
            SetInitialXp(leaderCard);
            for (int i = 0; i < deckCards.Count; i++)
            {
                SetCardValues(deckCards[i].cardXpController.transform, deckDestination[i]);
                SetInitialXp(deckCards[i]);
            }
        }

        public void StartPhaseDone()
        {
            currentSequence = DOTween.Sequence();
            currentSequence.AppendInterval(times.Common_Half_Second);

            // The leader's time seeds the maximum, which the loop below may raise.
            maxXpAnimDuration = GetTotalXpAnimationTime(leaderCard);
            Sequence cardSequence = DOTween.Sequence();
            SetFinalXp(leaderCard, cardSequence);
            currentSequence.Join(cardSequence);
            for (int i = 0; i < deckCards.Count; i++)
            {
                cardSequence = DOTween.Sequence();
                SetFinalXp(deckCards[i], cardSequence);
                float xpAnimationTime = GetTotalXpAnimationTime(deckCards[i]);
                currentSequence.Join(cardSequence);
                if (xpAnimationTime > maxXpAnimDuration) maxXpAnimDuration = xpAnimationTime;
            }

            // Started while the sequence is built and stopped by its final callback.
            xpSound = AudioTrigger.Tally_coin_or_xp.PlayRepeating();
            // Counts from xpAmount down to 0 over the longest card's time, so the number reaches
            // zero as the last bar stops.
            currentSequence.Join(DOTween.To(x => { xpEarnedText.text = XpDisplayFormat(x); }, xpAmount, 0, maxXpAnimDuration).SetEase(times.Xp_fullXpBar_easeType));
            currentSequence.AppendCallback(() =>
            {
                xpEarnedText.text = "0";
                continueButton.SetActive(true);
                battleResultPopupView.SetFinishPhaseButtonActive(false);
                xpSound.Stop();
            }
            );
            currentSequence.Play();
        }

        private string XpDisplayFormat(float x)
        {
            // Rounding up keeps a value such as 0.3 shown as 1, so the label reads 0 only at the
            // end of the count.
            return Mathf.CeilToInt(x).ToString();
        }

        /// <summary>
        /// Measures the animation in full bars: fraction after minus fraction before, plus levels
        /// gained, times the full-bar duration. For example, level 3 at 0.4 to level 5 at 0.25
        /// gives 0.25 - 0.4 + 2 = 1.85 bars, which matches the segments SetFinalXp builds (0.6 + 1
        /// + 0.25).
        /// </summary>
        private float GetTotalXpAnimationTime(CharacterView card)
        {
            IClearStageCharacter charStats = card.clearStageCharacter;
            float xpFactorMin = GetXpFactor(charStats.Before.Level, charStats.Before.LevelLimit, charStats.Before.Xp);
            float xpFactorMax = GetXpFactor(charStats.After.Level, charStats.Before.LevelLimit, charStats.After.Xp);
            int levelMin = charStats.Before.Level;
            int levelMax = charStats.After.Level;
            return (xpFactorMax - xpFactorMin + (levelMax - levelMin)) * times.Xp_fullXpBar_duration;
        }

        private void SetInitialXp(CharacterView card)
        {
            IClearStageCharacter charStats = card.clearStageCharacter;
            card.cardXpController.SetLevel(charStats.Before.Level, charStats.Before.LevelLimit);
            card.cardXpController.SetXp(GetXpFactor(charStats.Before.Level, charStats.Before.LevelLimit, charStats.Before.Xp));
        }

        /// <summary>
        /// Appends one fill segment per level and recurses once per level gained. The first call
        /// reads the stats and starts from the pre-stage fraction; later calls start from an empty
        /// bar. Middle levels fill to 1, and only the last level fills to the post-stage fraction.
        /// For example, level 3 at 0.4 to level 5 at 0.25 appends 0.4 to 1, a level-up, 0 to 1, a
        /// level-up, then 0 to 0.25.
        /// </summary>
        private void SetFinalXp(CharacterView card, Sequence sequence, int initLevel = -1, int finalLevel = -1, IClearStageCharacter clearStageCharacter = null)
        {
            float xpMin = 0;
            float xpMax = 1;
            if (clearStageCharacter == null)
            {
                clearStageCharacter = card.clearStageCharacter;
                xpMin = GetXpFactor(clearStageCharacter.Before.Level, clearStageCharacter.Before.LevelLimit, clearStageCharacter.Before.Xp);
                initLevel = clearStageCharacter.Before.Level;
                finalLevel = clearStageCharacter.After.Level;
            }

            if (initLevel == finalLevel)
            {
                xpMax = GetXpFactor(clearStageCharacter.After.Level, clearStageCharacter.Before.LevelLimit, clearStageCharacter.After.Xp);
            }

            // At or above the pre-stage level limit the bar is set instantly instead of tweened.
            if (initLevel < clearStageCharacter.Before.LevelLimit)
            {
                sequence.Append(DOTween.To(x => { card.cardXpController.SetXp(x); }, xpMin, xpMax, times.Xp_fullXpBar_duration * (xpMax - xpMin)).SetEase(times.Xp_fullXpBar_easeType));
            }
            else
            {
                sequence.Append(DOTween.To(x => { card.cardXpController.SetXp(x); }, xpMin, xpMax, 0));
            }

            if (initLevel < finalLevel)
            {
                // Runs when the sequence reaches it, raising the shown level by one with the
                // post-stage level limit.
                sequence.AppendCallback(() =>
                {
                    card.cardXpController.LevelUp();
                    card.cardXpController.SetLevel(initLevel+1, clearStageCharacter.After.LevelLimit);
                });
                SetFinalXp(card, sequence, initLevel + 1, finalLevel, clearStageCharacter);
            }
        }

        /// <summary>
        /// Returns progress through the level as a fraction of the XP between its threshold and the
        /// next one. When level equals maxLevel, the band below is used instead; for example, level
        /// 10 with limit 10 is measured between the thresholds for levels 9 and 10.
        /// </summary>
        private float GetXpFactor(int level, int maxLevel, long xp)
        {
            int filter = level;
              if (level == maxLevel)
            {
                filter--;
            }

            long nextLevelXp = characterService.GetXpForLevel(filter + 1);
            long actualLevelXp = characterService.GetXpForLevel(filter);
            return (float)(xp - actualLevelXp) / (float)(nextLevelXp - actualLevelXp);
        }

        [System.Serializable]
        public class CharacterView
        {
            public BaseCardXPController cardXpController;
            public IClearStageCharacter clearStageCharacter;
        }
    }
}
