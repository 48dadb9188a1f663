/*
 * Resolves the owning gacha group by looking up Group through DataModelService.
 */
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class GachaDetail : IGachaDetail {
		public IGachaGroup GachaGroup
		{
			get { return DataModelService.GetMasterDataModelEntryById<IGachaGroup>(Group); }
		}
	}
}
