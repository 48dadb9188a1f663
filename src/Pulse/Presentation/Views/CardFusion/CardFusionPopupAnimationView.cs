/*
 * Runs the card fusion animation. Setup draws the same character on the left and right card
 * controllers when loadAsset is set. PlayFusionAnimationCoroutine fires the "Play" trigger and
 * waits half a second. It then yields each frame while layer 0 of the animator is still in the
 * "CardFusionAnim" state, and finally stops and hides every listed particle system. Callers can
 * yield on the coroutine to learn when the clip has left that state.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Domain.GamerModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardFusion
{
    public class CardFusionPopupAnimationView : MonoBehaviour
    {
        [SerializeField] private RectTransform leftCard;
        [SerializeField] private RectTransform rightCard;
        [SerializeField] private BaseCardController leftBaseCardController;
        [SerializeField] private BaseCardController rightBaseCardController;
        [SerializeField] private Animator animator;
        [SerializeField] private List<ParticleSystem> particleSystems = new List<ParticleSystem>();

        [SerializeField] private bool loadAsset = true;

        private ICharacterProfileStats characterProfile;
        private string triggerName = "Play";
        private string animationName = "CardFusionAnim";

        public void Setup(ICharacterProfileStats character)
        {
            characterProfile = character;
            SetupUI();
        }

        private void SetupUI()
        {
            if (loadAsset)
            {
                leftBaseCardController.UpdateCharacter(characterProfile, false, false);
                leftBaseCardController.ShowOpacity(false);
                rightBaseCardController.UpdateCharacter(characterProfile, false, false);
                rightBaseCardController.ShowOpacity(false);
            }
        }

        public IEnumerator PlayFusionAnimationCoroutine() {
            animator.SetTrigger(triggerName);
            // The trigger takes effect only on a later animator update. Checking the state at once
            // could still see the previous state and end the loop before the clip starts.
            yield return new WaitForSeconds(0.5f);
            while (animator.GetCurrentAnimatorStateInfo(0).IsName(animationName)) {
                yield return null;
            }
            ShowEffects(false);
        }

        /// <summary>
        /// When showing, each object is activated before Play. When hiding, each system is stopped
        /// before its object is deactivated.
        /// </summary>
        private void ShowEffects(bool show)
        {
            for (int i = 0; i < particleSystems.Count; ++i)
            {
                if (show)
                {
                    particleSystems[i].gameObject.SetActive(true);
                    particleSystems[i].Play();
                }
                else
                {
                    particleSystems[i].Stop();
                    particleSystems[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
