/*
 * Request for "/pvp/start" carrying battle type, season id, deck id and a match option under
 * camelCase JSON keys, all set once through the constructor.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpStartRequest : BaseRequest
    {

        public PvpStartRequest(int battleType, int seasonId, int deckId, string matchOption = null)
        {
            this.BattleType = battleType;
            this.SeasonId = seasonId;
            this.DeckId = deckId;
            // A null or omitted matchOption becomes an empty string, so "matchOption" is always
            // serialized and never null.
            this.MatchOption = matchOption ?? string.Empty;
        }

        public override string Path
        {
            get { return "/pvp/start"; }
        }

        [JsonProperty("battleType")]
        public int BattleType { get; private set; }

        [JsonProperty("seasonId")]
        public int SeasonId { get; private set; }

        [JsonProperty("deckId")]
        public int DeckId { get; private set; }

        [JsonProperty("matchOption")]
        public string MatchOption { get; private set; }
    }
}
