/*
 * Reward contents carrying a currency id and the amount earned, read from the JSON currencyId and
 * earnValue fields.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class EVBERAContents : BaseContents, IASCContents
    {
        [JsonProperty("currencyId")]
        public int CurrencyId { get; set; }

        [JsonProperty("earnValue")]
        public int EarnValue { get; set; }
    }
}
