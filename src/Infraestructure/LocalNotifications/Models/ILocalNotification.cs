/*
 * One notification: title, message and fire time, plus a config string and icon, large-icon and
 * background strings.
 */
using System;

namespace BridaFen.Infraestructure.LocalNotifications.Models
{
	public interface ILocalNotification
	{
		string Title { get; set; }
		string Message { get; set; }
		DateTime NotificationTime { get; set; }
		string Config { get; set; }
		string Icon { get; set; }
		string LargeIcon { get; set; }
		string Background { get; set; }
	}
}
