/*
 * Response exposing the bought item as IRewardResult, which Newtonsoft fills through the protected
 * item property. Its getter's direct cast throws InvalidCastException if Item holds another
 * implementation.
 */
using BridaFen.Pulse.Domain.RewardsModule;
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class ShopItemPurchaseResponse : DataModelResponse
    {
        public ShopItemPurchaseResponse()
        {
        }

        public IRewardResult Item { get; set; }

        [JsonProperty("item")]
        protected RewardResult item
        {
            get { return (RewardResult)Item; }
            set { Item = value; }
        }
    }
}
