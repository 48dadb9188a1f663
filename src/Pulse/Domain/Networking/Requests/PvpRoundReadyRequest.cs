/*
 * Request carrying the turn number under JSON key "turn", set only by the constructor; Path is
 * "/pvp/ready".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpRoundReadyRequest : BaseRequest
    {
        public PvpRoundReadyRequest(int turn)
        {
            this.Turn = turn;
        }

        public override string Path { get { return "/pvp/ready"; } }

        [JsonProperty("turn")]
        public int Turn { get; private set; }
    }
}
