using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace ThriftMasterData
{
	public partial class Notification : INotification {
		public bool IsLocalizationSetup
		{
			get { return localizationService != null; }
		}

		public string GetLocalizedTitle(string titleKey)
		{
			return localizationService.GetStringForKey(titleKey);
		}

		public string LocalizedMessage
		{
			get { return localizationService.GetStringForKey(MessageLK); }
		}

		/// <summary>
		/// What the scheduled notification carries back to the app when it is opened.
		/// </summary>
		public string SerializeNotificationData()
		{
			return JsonConvert.SerializeObject(new {
				id = Id,
				type = Type,
				category = Category,
				takeToScreen = TakeToScreen
			});
		}
	}
}
