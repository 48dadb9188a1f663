/*
 * Shows the opponent's name in a color chosen by match type and, while the opponent is thinking,
 * swaps it for a thinking text with cycling dots. UpdateView sets currentTextColor, which
 * ShowOpponentIsThinking reuses, so UpdateView should run first. Each call to
 * ShowOpponentIsThinking stops any running dot loop and starts a new coroutine that shows or hides
 * the thinking texts.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Battle
{
    public class OpponentLabelView : MonoBehaviour
    {
        public float nextDotWaitTime;

        public Text opponentNameText;
        public Text opponentThinkingText;
        public Text opponentThinkingDotsText;

        public Color liveOpponentColor;
        public Color botOpponentColor;

        public GameObject liveOpponentParticles;

        private Color currentTextColor;

        private bool opponentIsThinking;

        public void UpdateView(string opponentName, bool liveMatch)
        {
            currentTextColor = GetTextColor(liveMatch);

            SetOpponentName(opponentName, liveMatch);
            SetOpponentParticles(liveMatch);

            ShowThinkingText(false);
        }

        public void ShowOpponentIsThinking(bool show)
        {
            // Keeps at most one dot loop running; with show false, the new coroutine skips the
            // loop and restores the name.
            StopAllCoroutines();

            if (opponentThinkingText != null)
            {
                opponentThinkingText.color = currentTextColor;
            }

            if (opponentThinkingDotsText != null)
            {
                opponentIsThinking = show;

                opponentThinkingDotsText.color = currentTextColor;
                // Coroutines cannot start on an inactive object, so while inactive the texts are
                // left as they were.
                if (gameObject.activeInHierarchy)
                    StartCoroutine(OpponentIsThinkingCorutine());
            }
        }

        private void SetOpponentName(string name, bool liveMatch)
        {
            if (opponentNameText != null)
            {
                opponentNameText.color = currentTextColor;
                opponentNameText.text = name;
            }
        }

        private void SetOpponentParticles(bool liveMatch)
        {
            if (liveOpponentParticles != null)
            {
                liveOpponentParticles.SetActive(liveMatch);
            }
        }

        private IEnumerator OpponentIsThinkingCorutine()
        {
            ShowThinkingText(opponentIsThinking);

            var opponentIsThikingDots = string.Empty;
            opponentThinkingDotsText.text = opponentIsThikingDots;

            var updatedMessage = string.Empty;

            int dotsCount = 0;

            // Counts 0 to 3 show "", ".", "..", "...", then 4 resets to 0 and the text is emptied
            // again, one step per nextDotWaitTime.
            while (opponentIsThinking)
            {
                yield return new WaitForSeconds(nextDotWaitTime);

                if (dotsCount > 3)
                {
                    dotsCount = 0;
                }

                if (dotsCount == 0)
                {
                    updatedMessage = opponentIsThikingDots;
                }

                opponentThinkingDotsText.text = updatedMessage;

                updatedMessage += ".";

                ++dotsCount;
            }

            ShowThinkingText(opponentIsThinking);
        }

        private void ShowThinkingText(bool show)
        {
            // Name and thinking texts get opposite alphas, so only one of the two is visible.
            opponentNameText.SetAlpha(show ? 0 : 1);
            opponentThinkingText.SetAlpha(show ? 1 : 0);
            opponentThinkingDotsText.SetAlpha(show ? 1 : 0);
        }

        private Color GetTextColor(bool liveMatch)
        {
            return liveMatch ? liveOpponentColor : botOpponentColor;
        }
    }
}
