/*
 * Saved progress for one region: its status plus region id, with the master region looked up on
 * each access.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
	public class GamerRegion : GamerProgressItem, IGamerRegion
	{
		[JsonProperty("regionId")]
		public long RegionId { get; set; }

		public IRegion Region { get { return DataModelService.GetMasterDataModelEntryById<IRegion>(this.RegionId); } }
	}
}
