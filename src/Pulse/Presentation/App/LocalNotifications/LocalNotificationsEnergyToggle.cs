/*
 * Energy-notification toggle that persists its state under its own local-storage key, defaulting
 * to on.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using Zenject;

namespace BridaFen.Pulse.Presentation.App.LocalNotifications
{
    public class LocalNotificationsEnergyToggle : ToggleButton
    {
        [Inject]
        private ILocalStorageService _localStorageService;

        private void Awake()
        {
            // Goes through the setter, so the visual matches and the value is saved back, writing
            // true on first run.
            On = _localStorageService.GetBool("energy_local_notification_enabled", true);
        }

        public override bool On
        {
            get { return on; }
            set
            {
                on = value;
                // update visual
                stateToggle.On = on;
                _localStorageService.Save("energy_local_notification_enabled", value);
            }
        }
    }
}
