/*
 * Starts an Animator, optionally firing a start trigger, and tracks two flags: IsPlaying for the
 * animation and IsLogicFinished for the caller's own logic. StopLogic can mark the logic done
 * while the animation keeps playing, whereas StopAnimation ends both, but only while playing.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class BaseAnimatorController : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        [SerializeField]
        private string triggerStartAnimation;

        public bool IsPlaying { get; private set; }
        public bool IsLogicFinished { get; private set; }

        public void StartAnimation()
        {
            IsPlaying = true;
            IsLogicFinished = false;
            animator.enabled = true;
            // An empty trigger name just re-enables the Animator without firing anything.
            if (!string.IsNullOrEmpty(triggerStartAnimation))
            {
                animator.SetTrigger(triggerStartAnimation);
            }
        }

        /// <summary>
        /// Disables the Animator itself; a later StartAnimation re-enables it.
        /// </summary>
        public void StopAnimation()
        {
            if (IsPlaying)
            {
                animator.enabled = false;
                AnimationDone();
            }
        }

        public void StopLogic()
        {
            IsLogicFinished = true;
        }

        private void AnimationDone()
        {
            StopLogic();
            IsPlaying = false;
        }
    }
}
