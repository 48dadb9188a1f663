/*
 * Request for "/gear/equip" carrying a uuid array, a character id and an autoEquipped int under
 * same-named JSON keys. All three are set only in the constructor, and the array is kept by
 * reference.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneEquipRequest : BaseRequest
    {
        public RuneEquipRequest(long[] uuids, long charId, int autoEquipped)
        {
            this.uuids = uuids;
            this.charId = charId;
            this.autoEquipped = autoEquipped;
        }

        public override string Path
        {
            get { return "/gear/equip"; }
        }

        [JsonProperty("uuids")]
        public long[] uuids { get; private set; }

        [JsonProperty("charId")]
        public long charId { get; private set; }

        [JsonProperty("autoEquipped")]
        public int autoEquipped { get; private set; }
    }
}
