/*
 * Has the same fields and JSON keys as the equip request (uuids, charId, autoEquipped) but is sent
 * to "/gear/refresh"; each value is set only through the constructor and the array is not copied.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneRefreshRequest : BaseRequest
    {
        public RuneRefreshRequest(long[] uuids, long charId, int autoEquipped)
        {
            this.uuids = uuids;
            this.charId = charId;
            this.autoEquipped = autoEquipped;
        }

        public override string Path
        {
            get { return "/gear/refresh"; }
        }

        [JsonProperty("uuids")]
        public long[] uuids { get; private set; }

        [JsonProperty("charId")]
        public long charId { get; private set; }

        [JsonProperty("autoEquipped")]
        public int autoEquipped { get; private set; }
    }
}
