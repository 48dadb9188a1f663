/*
 * Master switch for local notifications. It persists its own flag and, on each Toggle, shows or
 * hides the settings panel and gives all four category toggles the new value.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using UnityEngine;
using Zenject;

namespace BridaFen.Pulse.Presentation.App.LocalNotifications
{
    public class LocalNotificationsToggle : ToggleButton
    {
        [SerializeField]
        private GameObject localNotificationsPanel;

        [SerializeField]
        private ToggleButton energyNotificationsToggle;

        [SerializeField]
        private ToggleButton battleEnergyNotificationsToggle;

        [SerializeField]
        private ToggleButton dailyGachaNotificationsToggle;

        [SerializeField]
        private ToggleButton masteryNotificationsToggle;

        [Inject]
        private ILocalStorageService _localStorageService;

        private void Awake()
        {
            // Restores only this flag; the panel and the four child toggles are set only in
            // Toggle.
            On = _localStorageService.GetBool("local_notification_enabled", true);
        }

        public override bool On
        {
            get { return on; }
            set
            {
                on = value;
                // update visual
                stateToggle.On = on;
                _localStorageService.Save("local_notification_enabled", value);
            }
        }

        public override void Toggle()
        {
            On = !On;
            localNotificationsPanel.SetActive(On);
            // All four children receive the master value, so switching off and then on turns every
            // category on, dropping earlier per-category choices.
            energyNotificationsToggle.On = On;
            battleEnergyNotificationsToggle.On = On;
            dailyGachaNotificationsToggle.On = On;
            masteryNotificationsToggle.On = On;
        }
    }
}
