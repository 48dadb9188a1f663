/*
 * Resolves NameLK to a display string through localizationService on every read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class PulseChatChannel : IPulseChatChannel {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}
	}
}
