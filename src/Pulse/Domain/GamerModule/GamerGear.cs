/*
 * Server record of one owned gear piece: the gear id, the id in "equipBy" and an integer
 * "obtainedAt" value, all read straight from JSON.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerGear : ServerDataModel, IGamerGear
    {
        public GamerGear()
        {
        }

        [JsonProperty("gearId")]
        public long Id { set; get; }
        
        [JsonProperty("equipBy")]
        public long EquipBy { get; set; }
        
        [JsonProperty("obtainedAt")]
        public int ObtainedAt { get; set; }
    }
}
