/*
 * Request for the battle mulligan endpoint. It sends the int array given to the constructor under
 * the JSON key "discards".
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class MulliganRequest : BaseRequest
    {
        public MulliganRequest(int[] discards)
        {
            this.Discards = discards;
        }

        public override string Path { get { return "/battle/mulligan"; } }

        [Newtonsoft.Json.JsonProperty("discards")]
        public int[] Discards { get; private set; }
    }
}
