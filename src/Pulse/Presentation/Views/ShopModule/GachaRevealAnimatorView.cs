/*
 * Plays the gacha reveal sequence. GachaRevealAnimationPrefabSceneView hides every animation
 * object on Awake. On a play it starts the reveal sound, shows the object for the requested type,
 * starts the animator view, then yields until the animator view reports it has stopped.
 * GachaRevealAnimatorView wraps an Animator with an IsPlaying flag that StartAnimation sets and
 * that StopAnimation or AnimationDone clears, and that flag is what ends the coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;

namespace BridaFen.Pulse.Presentation.Views.ShopModule
{
    public class GachaRevealAnimationPrefabSceneView : MonoBehaviour
    {
        public enum AnimationType
        {
            PREMIUM,
            FREE
        }

        [System.Serializable]
        public class AnimationEntry
        {
            [SerializeField]
            public AnimationType AnimationType;

            [SerializeField]
            public GameObject AnimationObject;
        }

        [SerializeField]
        private GachaRevealAnimatorView animatorView;

        [SerializeField]
        private List<AnimationEntry> animationEntries;

        [SerializeField]
        private bool playOnEnable;

        private AudioManager.Sfx animationSoundEffect;

        [SerializeField]
        private AudioTrigger animationSoundEffectTrigger = AudioTrigger.Shop_reveal_sequence;

        private void Awake()
        {
            // Hides every entry up front so only the object chosen by a later play becomes
            // visible.
            for(int i = 0; i < animationEntries.Count; i++)
            {
                animationEntries[i].AnimationObject.SetActive(false);
            }
        }

        public bool IsPlaying
        {
            get { return animatorView.IsPlaying; }
        }

        private void OnEnable()
        {
            if (playOnEnable)
            {
                // Automatic play on enable always uses the PREMIUM entry.
                StartCoroutine(PlayAnimation(AnimationType.PREMIUM));
            }
        }

        /// <summary>
        /// The coroutine can be yielded on; it waits one frame at a time until IsPlaying turns
        /// false.
        /// </summary>
        public IEnumerator PlayAnimation(AnimationType type)
        {
            animationSoundEffect = AudioTriggerExtensions.PlaySfx(animationSoundEffectTrigger, null);
            // Activates the first entry whose type matches.
            GetObjectAnimationByType(type).SetActive(true);
            animatorView.StartAnimation();

            while (IsPlaying)
                yield return 0;
        }

        public void StopAnimation()
        {
            // Stops the sound stored by the latest PlayAnimation, so PlayAnimation must have run
            // first.
            animationSoundEffect.Stop(0.2f);
            animatorView.StopAnimation();
        }

        public GameObject GetObjectAnimationByType(AnimationType type)
        {
            for(int i = 0; i < animationEntries.Count; i++)
            {
                if(animationEntries[i].AnimationType == type)
                {
                    return animationEntries[i].AnimationObject;
                }
            }
            return null;
        }
    }

    public class GachaRevealAnimatorView : MonoBehaviour
    {
        [SerializeField]
        private Animator animator;

        public bool IsPlaying { get; private set; }

        public void StartAnimation()
        {
            // IsPlaying is set before the trigger, so a coroutine checking it the same frame keeps
            // waiting.
            IsPlaying = true;
            animator.enabled = true;
            // The trigger name must match a parameter in the Animator's controller.
            animator.SetTrigger("StartAnimation");
        }

        public void StopAnimation()
        {
            if (IsPlaying)
            {
                // Disables the Animator, freezing it in place; StartAnimation re-enables
                // it before setting the trigger on a later play.
                animator.enabled = false;
                IsPlaying = false;
            }
        }

        private void AnimationDone()
        {
            IsPlaying = false;
        }
    }
}
