/*
 * Exposes EventGroup's display name by resolving NameLK through localizationService.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class EventGroup : IEventGroup {
		public string Name
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}
	}
}
