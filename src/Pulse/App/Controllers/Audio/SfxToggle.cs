/*
 * Toggle button bound to the audio manager's sound effect setting. Awake copies the current
 * setting into the toggle, and each assignment to On updates the visual state and writes the value
 * back to the manager.
 */
using BridaFen.Common.Singleton;

namespace BridaFen.Pulse.App.Controllers.Audio
{
    public class SfxToggle : ToggleButton
    {
        private void Awake()
        {
            On = AudioManager.instance.SfxEnabled;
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
                AudioManager.instance.SfxEnabled = value;
            }
        }
    }
}
