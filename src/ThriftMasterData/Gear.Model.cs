/*
 * Adds LocalizedName, resolving NameLK through localizationService on every read.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class Gear : IGear {
		public string LocalizedName
		{
			get { return localizationService.GetStringForKey(NameLK); }
		}
	}
}
