/*
 * Request holding the discards array under JSON key "discards"; the array is kept by reference,
 * not copied. Path is "/pvp/mulligan".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpMulliganRequest : BaseRequest
    {
        public PvpMulliganRequest(int[] discards)
        {
            this.Discards = discards;
        }

        public override string Path
        {
            get { return "/pvp/mulligan"; }
        }

        [JsonProperty("discards")]
        public int[] Discards { get; private set; }
    }
}
