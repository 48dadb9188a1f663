/*
 * Plays the hit and final sounds of the card evolution animation and keeps their handles so both
 * can be stopped later.
 */
using BridaFen.Pulse.App.AudioModule;
using BridaFen.Pulse.Domain.AudioModule;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardEvolution
{
    public class CardEvolutionAnimationSfxController : MonoBehaviour
    {
        public AudioTrigger cardHitAudioTrigger = default;
        public AudioTrigger finalAudioTrigger = default;

        /// <summary>
        /// Each one holds only the latest playback. Playing again replaces the handle, and an
        /// earlier sound can then no longer be stopped through StopAllSounds.
        /// </summary>
        private AudioManager.Sfx cardHitAudioTriggerSfx = default;
        private AudioManager.Sfx finalAudioTriggerSfx = default;

        public void PlayCardHitSfx()
        {
            cardHitAudioTriggerSfx = cardHitAudioTrigger.PlaySfx();
        }

        public void PlayCardEvolveSfx()
        {
            finalAudioTriggerSfx = finalAudioTrigger.PlaySfx();
        }

        /// <summary>
        /// time is passed to each handle's Stop unchanged; a sound that never played has a null
        /// handle and is skipped.
        /// </summary>
        public void StopAllSounds(float time = 0f)
        {
            if (finalAudioTriggerSfx != null)
            {
                finalAudioTriggerSfx.Stop(time);
            }
            if (cardHitAudioTriggerSfx != null)
            {
                cardHitAudioTriggerSfx.Stop(time);
            }
        }
    }
}
