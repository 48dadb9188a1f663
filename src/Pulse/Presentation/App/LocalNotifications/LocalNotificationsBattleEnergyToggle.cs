/*
 * Keeps a toggle's state in local storage under one key, reading it on Awake with a default of
 * true.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using Zenject;

namespace BridaFen.Pulse.Presentation.App.LocalNotifications
{
	public class LocalNotificationsBattleEnergyToggle : ToggleButton
	{
		[Inject]
		private ILocalStorageService _localStorageService;

		private void Awake()
		{
			// Assigning through the setter also saves the value just read, so the key is stored
			// after the first Awake.
			On = _localStorageService.GetBool("battle_local_notification_enabled", true);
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
				_localStorageService.Save("battle_local_notification_enabled", value);
			}
		}
	}
}
