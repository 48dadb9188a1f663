/*
 * Plain data for one local notification: its title, its message, when to show it, and its config,
 * icon, large icon and background strings.
 */
using System;

namespace BridaFen.Infraestructure.LocalNotifications.Models
{
	public class LocalNotification : ILocalNotification
	{
		public string Title { get; set; }
		public string Message { get; set; }
		public DateTime NotificationTime { get; set; }
		public string Config { get; set; }
		public string Icon { get; set; }
		public string LargeIcon { get; set; }
		public string Background { get; set; }
	}
}
