/*
 * Checks how the local-notifications controller and service react to the app pausing and resuming.
 * Scheduling is counted from the printed device calls, and a tapped notification's config comes
 * from a file in the persistent data path.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using BridaFen.Infraestructure.LocalNotifications.Services;
using BridaFen.Pulse.App.LocalNotifications.Controllers;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.Services;
using UnityEngine;
using Xunit;

namespace Pulse.Tests
{
	public class LocalNotificationsTests
	{
		/// <summary>
		/// Counts the scheduleNotification calls with 11 arguments on NotificationAdapter.instance
		/// in the text that TestGame.Printed returns for the action.
		/// </summary>
		static int Scheduled(Action action)
		{
			return Regex.Matches(TestGame.Printed(action), "NotificationAdapter\\.instance\\(0 args\\)\\.scheduleNotification\\(11 args\\)").Count;
		}

		[Fact]
		public void PausingTheGameAfterTheTutorialStartsSchedulesItsReminderOnTheDevice()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var controller = container.Resolve<LocalNotificationsController>();
				controller.SetupLocalNotifications();

				// Each pause is counted separately, so comparing the baseline pause with the later
				// one isolates the reminder the tutorial call adds.
				int before = Scheduled(() => controller.gameObject.SendMessage("OnApplicationPause", true));
				controller.ScheduleTutorialStartedNotification();
				int after = Scheduled(() => controller.gameObject.SendMessage("OnApplicationPause", true));

				Assert.Equal(before + 1, after);
			}
		}

		[Fact]
		public void TheEnergyReminderIsScheduledOnPauseOnlyWhileEnergyIsBelowTheMaximum()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var controller = container.Resolve<LocalNotificationsController>();
				controller.SetupLocalNotifications();
				int full = Scheduled(() => controller.gameObject.SendMessage("OnApplicationPause", true));

				// The gamer starts at full energy; taking 5 at the current Unix time and then
				// refreshing the gamer sync drops energy below the maximum, and the next pause
				// schedules one more notification.
				TestGame.Gamer(server).TakeEnergy(5, (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
				bool refreshed = false;
				container.Resolve<IGamerSyncService>().Refresh<GamerRefreshResponse>(r => refreshed = true, null);
				Assert.True(TestGame.RunUntil(() => refreshed));
				Assert.True(container.Resolve<IGamerService>().GetGamerCurrentEnergy() < container.Resolve<IGamerService>().GetGamerMaxEnergy());
				Assert.Equal(full + 1, Scheduled(() => controller.gameObject.SendMessage("OnApplicationPause", true)));
			}
		}

		[Fact]
		public void TheConfigOfATappedNotificationReachesTheGameOnceOnResume()
		{
			// Only a started server and a loaded container are used, with no sign-in.
			using (var server = TestGame.StartServer())
			{
				var notifications = TestGame.Load().Resolve<ILocalNotificationsService>();
				string file = Path.Combine(Application.persistentDataPath, "com.bridafen.localnotifications.config");
				File.WriteAllText(file, "{\"id\":4,\"takeToScreen\":\"HomeScene\"}");
				int received = 0;
				string config = null;
				Action<string> listener = c => { config = c; received++; };
				notifications.OnConfigChange += listener;
				try
				{
					// After two resumes in a row, the listener has fired once with the file's JSON
					// and the file is gone, so the first resume both reads and deletes it.
					notifications.OnApplicationPause(false);
					notifications.OnApplicationPause(false);
				}
				finally
				{
					// The listener is detached in finally, so it is removed even if a resume
					// throws.
					notifications.OnConfigChange -= listener;
				}

				Assert.Equal(1, received);
				Assert.Equal("{\"id\":4,\"takeToScreen\":\"HomeScene\"}", config);
				Assert.False(File.Exists(file));
			}
		}
	}
}
