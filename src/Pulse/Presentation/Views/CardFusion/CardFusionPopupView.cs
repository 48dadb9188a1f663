/*
 * Orders the fusion popup. Setup prepares the animation child and hides the result view.
 * PlayFusionAnimation waits for the animation coroutine, then shows and fills the result and hides
 * the animation. It holds for resultCardShowDuration before finishing, so a caller yielding on it
 * resumes only after the result has been on screen that long.
 */
using System.Collections;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardFusion
{
    public class CardFusionPopupView : MonoBehaviour
    {
        [SerializeField] private CardFusionPopupResultView cardFusionPopupResultView;
        [SerializeField] private CardFusionPopupAnimationView cardFusionPopupAnimationView;
        /// <summary>
        /// Seconds the result card stays up before PlayFusionAnimation returns; 2.5 by default.
        /// </summary>
        [SerializeField] private float resultCardShowDuration = 2.5f;

        private ICharacterProfileStats characterProfile;
        private int copies;

        public void Setup(ICharacterProfileStats character, int copies)
        {
            characterProfile = character;
            this.copies = copies;
            SetupUI();
        }

        private void SetupUI()
        {
            cardFusionPopupAnimationView.Setup(characterProfile);
            cardFusionPopupResultView.gameObject.SetActive(false);
        }

        public IEnumerator PlayFusionAnimation()
        {
            yield return StartCoroutine(cardFusionPopupAnimationView.PlayFusionAnimationCoroutine());
            cardFusionPopupResultView.gameObject.SetActive(true);
            cardFusionPopupResultView.Setup(characterProfile, copies);
            cardFusionPopupAnimationView.gameObject.SetActive(false);
            yield return new WaitForSeconds(resultCardShowDuration);
        }
    }
}
