// Stand-in for the game server and CDN: the local reminders the game schedules on the device (energy, battle
// energy, daily summon, tutorial, mastery), by the ids the notifications controller asks for.
using System.Collections.Generic;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static void LocalNotificationsData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			string[] messages =
			{
				"Your energy is full. Back to the Frontier!",
				"Your battle energy is full. Time to fight!",
				"Your daily summon is ready.",
				"Your adventure is waiting. Finish the tutorial!",
				"{0} has finished training."
			};
			string[] screens = { "WorldMapScene", "PvPMainScene", "GachaScene", "HomeScene", "MasteryHubScene" };
			// The mastery reminders walk the research trees, which this server offers none of unless another area adds them.
			data.ResearchTree = data.ResearchTree ?? new Dictionary<long, ResearchTree>();
			// The question asked once when a research starts: remind the player when it is done?
			data.NotificationPopup = data.NotificationPopup ?? new Dictionary<long, NotificationPopup>();
			// The questions asked once when the energy (1) or the battle energy (2) runs low: remind the player when it is full?
			data.NotificationPopup[1] = new NotificationPopup(1)
			{
				Title = "Energy reminders", TitleLK = Text(texts, "loc_notification_popup_1", "Energy reminders"),
				Desc = "Remind you when your energy is full?", DescLK = Text(texts, "loc_notification_popup_desc_1", "Remind you when your energy is full?")
			};
			data.NotificationPopup[2] = new NotificationPopup(2)
			{
				Title = "Battle energy reminders", TitleLK = Text(texts, "loc_notification_popup_2", "Battle energy reminders"),
				Desc = "Remind you when your battle energy is full?", DescLK = Text(texts, "loc_notification_popup_desc_2", "Remind you when your battle energy is full?")
			};
			data.NotificationPopup[3] = new NotificationPopup(3)
			{
				Title = "Research reminders", TitleLK = Text(texts, "loc_notification_popup_3", "Research reminders"),
				Desc = "Remind you when a research is done?", DescLK = Text(texts, "loc_notification_popup_desc_3", "Remind you when a research is done?")
			};
			data.Notification = new Dictionary<long, Notification>();
			for (int i = 0; i < messages.Length; i++)
			{
				long id = i + 1;
				data.Notification[id] = new Notification(id, (int)id, 1, 1, 0, 0, StartTime, EndTime)
				{
					Name = "notification_" + id,
					Message = messages[i],
					MessageLK = Text(texts, "loc_local_notification_" + id, messages[i]),
					TakeToScreen = screens[i],
					ReqVer = "1.0",
					Background = string.Empty
				};
			}
		}
	}
}
