/*
 * Request for "/gear/unequip" holding the caller's uuid array, not copied, under JSON key "uuids",
 * set once in the constructor.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneRemoveRequest : BaseRequest
    {

        public RuneRemoveRequest(long[] uuids)
        {
            this.uuids = uuids;
        }

        public override string Path
        {
            get { return "/gear/unequip"; }
        }

        [JsonProperty("uuids")]
        public long[] uuids { get; private set; }
    }
}
