/*
 * Toggle button bound to the audio manager's music setting. Awake copies the current setting into
 * the toggle, and each assignment to On updates the visual state and writes the value back to the
 * manager.
 */
using BridaFen.Common.Singleton;

namespace BridaFen.Pulse.App.Controllers.Audio
{
    public class MusicToggle : ToggleButton
    {
        private void Awake()
        {
            On = AudioManager.instance.MusicEnabled;
        }

        public override bool On
        {
            get
            {
                return on;
            }
            set
            {
                on = value;
                stateToggle.On = on;
                AudioManager.instance.MusicEnabled = value;
            }
        }
    }
}
