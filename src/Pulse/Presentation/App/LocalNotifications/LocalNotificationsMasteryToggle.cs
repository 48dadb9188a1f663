/*
 * Same pattern for mastery notifications: Awake loads the stored flag, default true, and every
 * assignment to On updates the visual and saves it.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using Zenject;

namespace BridaFen.Pulse.Presentation.App.LocalNotifications
{
    public class LocalNotificationsMasteryToggle : ToggleButton
    {
        [Inject]
        private ILocalStorageService _localStorageService;

        private void Awake()
        {
            On = _localStorageService.GetBool("mastery_local_notification_enabled", true);
        }

        public override bool On
        {
            get { return on; }
            set
            {
                on = value;
                stateToggle.On = on;
                // Saves on every set, including the one made in Awake.
                _localStorageService.Save("mastery_local_notification_enabled", value);
            }
        }
    }
}
