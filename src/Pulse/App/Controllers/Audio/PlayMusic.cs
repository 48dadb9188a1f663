/*
 * Plays the music of a serialized audio trigger once when the component starts. Play is public, so
 * other code can trigger the same music again later.
 */
using UnityEngine;
using BridaFen.Pulse.Domain.AudioModule;
using BridaFen.Pulse.App.AudioModule;

namespace BridaFen.Pulse.App.Controllers.Audio
{
    public class PlayMusic : MonoBehaviour
    {
        [SerializeField] private AudioTrigger musicTrigger;

        private void Start()
        {
            Play();
        }

        /// <summary>
        /// AudioTrigger.NONE means no music is set, so nothing plays.
        /// </summary>
        public void Play()
        {
            if (musicTrigger == AudioTrigger.NONE)
            {
                return;
            }

            musicTrigger.PlayMusic();
        }
    }
}
