/*
 * Plays a card evolution animation. Setup draws one character on every card controller in the
 * list; PlayAnimation starts the animator and yields each frame until isPlaying is cleared. Two
 * timed Invokes end it: SkipAnimation after logicDuration only releases the waiting caller, and
 * StopAnimation after totalDuration fades the sounds, stops the animator and, when
 * destroyWhenFinished is set, destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.Models;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardEvolution
{
    public class CardEvolutionAnimationView : MonoBehaviour
    {
        [SerializeField] private BaseAnimatorController animatorController;
        [SerializeField] private List<BaseCardController> cards = new List<BaseCardController>();
        [SerializeField] private float totalDuration = 5f;
        [SerializeField] private float logicDuration = 4.5f;
        [SerializeField] private CardEvolutionAnimationSfxController animationSoundEffectTrigger;
        [SerializeField] private bool destroyWhenFinished = true;

        private bool isPlaying;

        public void Setup(ICharacter character)
        {
            for (int index = 0; index < cards.Count; index++)
            {
                cards[index].UpdateCharacter(character, false, false);
            }
        }

        public IEnumerator PlayAnimation() {
			isPlaying = true;
			animatorController.StartAnimation();
			// With the defaults of 4.5 and 5 seconds, the caller resumes half a second before the
			// visuals stop. Invoke finds both methods by their names, so renaming them breaks the
			// timers.
			Invoke("SkipAnimation", logicDuration);
			Invoke("StopAnimation",totalDuration);
			while (isPlaying) {
				yield return null;
			}
		}

		public void SkipAnimation() {
			isPlaying = false;
		}

		public void StopAnimation() {
			animationSoundEffectTrigger.StopAllSounds(0.2f);
			isPlaying = false;
			animatorController.StopAnimation();
			if (destroyWhenFinished) {
				Destroy(gameObject);
			}
		}

	}
}
