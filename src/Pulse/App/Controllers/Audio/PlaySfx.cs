/*
 * Plays a sound effect chosen through a public trigger field. It plays automatically each time the
 * component is enabled while playOnStart is set, or on demand through Play and PlayAudio.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using System;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Audio
{
    public class PlaySfx : MonoBehaviour
    {
        public AudioTrigger sfxAudioTrigger;
        public bool playOnStart = true;

        /// <summary>
        /// Running in OnEnable rather than Start makes the effect replay every time the object is
        /// re-enabled, not just the first time.
        /// </summary>
        private void OnEnable()
        {
            if (playOnStart)
            {
                Play();
            }
        }

        /// <summary>
        /// With AudioTrigger.NONE the method returns early and callback is never invoked.
        /// </summary>
        public void Play(Action callback = null)
        {
            if (sfxAudioTrigger == AudioTrigger.NONE)
            {
                return;
            }

            sfxAudioTrigger.PlaySfx(callback);
        }
            
        /// <summary>
        /// Parameterless form of Play with no completion callback, for callers that need a method
        /// without arguments.
        /// </summary>
        public void PlayAudio()
        {
            Play();
        }
    }
}
