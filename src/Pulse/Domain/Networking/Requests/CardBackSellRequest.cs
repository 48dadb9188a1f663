/*
 * Request listing card back ids for the sell endpoint. The array is stored as given and sent under
 * "ids".
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CardBackSellRequest : BaseRequest
    {
        public CardBackSellRequest(long[] ids)
        {
            this.Ids = ids;
        }

        public override string Path { get { return "/cardBack/sell"; } }

        [Newtonsoft.Json.JsonProperty("ids")]
        public long[] Ids { get; private set; }
    }
}
