/*
 * Plays a drop animation through a BaseAnimatorController as a coroutine. It starts by itself on
 * enable when playOnEnable is set, or when a caller runs PlayAnimation. The coroutine starts the
 * animation, checks IsPlaying once per frame, and destroys the object afterwards if
 * destroyWhenFinished is set.
 */
using System.Collections;
using BridaFen.Pulse.App.Controllers.Common;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Rewards
{
    public class BattleResultsDropAnimationView: MonoBehaviour
    {

        [SerializeField]
        private BaseAnimatorController animatorController = null;

        [SerializeField]
        private bool playOnEnable = false;

        [SerializeField]
        private bool destroyWhenFinished = true;

        public bool IsPlaying
        {
            get { return animatorController.IsPlaying; }
        }

        public bool IsLogicFinished
        {
            get { return animatorController.IsLogicFinished; }
        }
        
        private void OnEnable()
        {
            if (playOnEnable)
            {
                StartCoroutine(PlayAnimation());
            }
        }

        /// <summary>
        /// yield return 0 waits one frame between checks. A caller yielding on this coroutine
        /// resumes only once the animation has stopped and, if destroyWhenFinished is set, after
        /// Destroy has been requested.
        /// </summary>
        public IEnumerator PlayAnimation()
        {
            animatorController.StartAnimation();

            while (IsPlaying)
            {
                yield return 0;
            }

            if (destroyWhenFinished)
            {
                Destroy(gameObject);
            }

            yield break;
        }

    }



}
