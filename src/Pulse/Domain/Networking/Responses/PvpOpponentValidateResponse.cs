/*
 * Response telling whether an opponent was found, under "found", and giving the gamer tag under
 * "gamerTag".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class PvpOpponentValidateResponse : BaseResponse, IPvpOpponentValidateResponse
    {
        public PvpOpponentValidateResponse()
        {
        }

        [JsonProperty("found")]
        public bool Found { get; set; }

        [JsonProperty("gamerTag")]
        public string GamerTag { get; set; }
    }
}
