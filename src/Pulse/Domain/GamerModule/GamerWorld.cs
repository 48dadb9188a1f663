/*
 * Progress for one world, with World resolving WorldId against master data on each read.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerWorld : GamerProgressItem, IGamerWorld
    {
        [Newtonsoft.Json.JsonProperty("worldId")]
        public long WorldId { get; set; }
		
        public IWorld World { get {
                return DataModelService.GetMasterDataModelEntryById<IWorld> (WorldId);
            } }
    }
}
