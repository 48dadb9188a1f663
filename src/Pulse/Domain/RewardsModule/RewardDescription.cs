/*
 * One reward line holding a type, a quantity, a description code and an untyped payload. The type
 * and description arrive as protected integers, which Json.NET fills through their JsonProperty
 * attributes, and are exposed as RewardsConstants enums by cast. GetPayload round-trips the
 * payload through JSON into the requested class, such as ProductPayload.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.RewardsModule.Constants;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class RewardDescription : IRewardDescription
    {
        [JsonProperty("rewardType")] protected int rewardType { get; set; }
        public RewardsConstants.RewardType RewardType => (RewardsConstants.RewardType) rewardType;
        [JsonProperty("payload")] public object Payload { get; set; }
        [JsonProperty("quantity")] public int Quantity { get; set; }
        [JsonProperty("desc")] protected int desc { get; set; }
        public RewardsConstants.RewardDescription Desc => (RewardsConstants.RewardDescription) desc;
        
        public T GetPayload<T>() where T : class {
            var payloadJson = JsonConvert.SerializeObject(Payload);
            var data = JsonConvert.DeserializeObject<T>(payloadJson);
            return data;
        }
    }
}
