/*
 * Adds read-only properties that pass TitleLK and DescLK to localizationService.GetStringForKey on
 * every read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class NotificationPopup : INotificationPopup {
		public string LocalizadTitle
		{
			get { return localizationService.GetStringForKey(TitleLK); }
		}

		public string LocalizadDesc
		{
			get { return localizationService.GetStringForKey(DescLK); }
		}
	}
}
