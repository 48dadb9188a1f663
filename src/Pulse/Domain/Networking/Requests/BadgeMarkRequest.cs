/*
 * Badge mark request sent with the path /badge/mark. The JSON "ids" field is an array, but the
 * constructor fills it with a single id.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class BadgeMarkRequest : BaseRequest
    {
        public override string Path { get { return "/badge/mark"; } }

        public BadgeMarkRequest(int badgeID)
        {
            Ids = new[] { badgeID };
        }

        [JsonProperty("ids")]
        public int[] Ids { get; private set; }
    }
}
