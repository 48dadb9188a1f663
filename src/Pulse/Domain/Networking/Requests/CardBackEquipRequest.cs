/*
 * Request naming one card back by id for the set-primary endpoint. The id is fixed at construction
 * and sent as "id".
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class CardBackEquipRequest : BaseRequest
    {

        public CardBackEquipRequest(long id)
        {
            this.Id = id;
        }

        public override string Path { get { return "/cardBack/setPrimary"; } }

        [Newtonsoft.Json.JsonProperty("id")]
        public long Id { get; private set; }
    }
}
