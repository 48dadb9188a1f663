/*
 * Request for "/gear/sell"; the UUIDs property still serializes as lowercase "uuids" because
 * JsonProperty overrides the member name.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneSellRequest : BaseRequest
    {
        public RuneSellRequest(long[] uuids)
        {
            this.UUIDs = uuids;
        }

        public override string Path
        {
            get { return "/gear/sell"; }
        }

        [JsonProperty("uuids")]
        public long[] UUIDs { get; private set; }
    }
}
