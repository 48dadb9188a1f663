/*
 * Response listing equip moves under "equipped", each a RuneEquipped with a uuid and the from and
 * to longs. The swap response reuses the same entry type.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class RuneEquipResponse : BaseResponse
    {

        [JsonProperty("equipped")]
        public RuneEquipped[] equipped;

        public RuneEquipResponse()
        {
        }
    }

    public class RuneEquipped
    {
        public RuneEquipped()
        {
        }

        [JsonProperty("uuid")]
        public int UUID { get; set; }

        [JsonProperty("from")]
        public long from { get; set; }

        [JsonProperty("to")]
        public long to { get; set; }
    }
}
