/*
 * Request for "/gear/swap" that packs two character ids into one "chars" array, with the origin at
 * index 0 and the target at index 1.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class RuneSwapRequest : BaseRequest
    {
        public RuneSwapRequest(long originCharId, long targetCharId)
        {
            this.chars = new long[] { originCharId, targetCharId };
        }

        public override string Path
        {
            get { return "/gear/swap"; }
        }

        [JsonProperty("chars")]
        public long[] chars { get; private set; }
    }
}
