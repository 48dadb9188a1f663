/*
 * Reward contents for an item: its id plus base, earned and result amounts, each an integer read
 * from the matching JSON field.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class ItemContents : BaseContents, IItemContents
    {
        [JsonProperty("itemId")]
        public int ItemId { get; set; }

        [JsonProperty("baseValue")]
        public int BaseValue { get; set; }

        [JsonProperty("earnValue")]
        public int EarnValue { get; set; }

        [JsonProperty("resultValue")]
        public int ResultValue { get; set; }
    }
}
