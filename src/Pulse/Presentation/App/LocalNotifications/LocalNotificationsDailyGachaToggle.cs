/*
 * Toggle bound to the daily gacha notification flag the controller checks; loaded in Awake, saved
 * on every change, and enabled by default.
 */
using BridaFen.Infrastructure.LocalStorage.Services;
using Zenject;

namespace BridaFen.Pulse.Presentation.App.LocalNotifications
{
	public class LocalNotificationsDailyGachaToggle : ToggleButton
	{
		#region Services
		[Inject] private ILocalStorageService _localStorageService;
		#endregion

		private void Awake()
		{
			On = _localStorageService.GetBool("daily_gacha_local_notification_enabled", true);
		}

		public override bool On
		{
			get => on;
			set
			{
				on = value;
				stateToggle.On = on;
				_localStorageService.Save("daily_gacha_local_notification_enabled", value);
			}
		}
	}
}
