/*
 * The result of a granted reward: product type and id, quantity, extra results and a gacha state.
 * The JSON extraResults field binds to the protected extraResults property, which converts between
 * that concrete ExtraResult array and the public IExtraResult array, so callers read ExtraResults
 * while the JSON uses the concrete type. ProductType is stored as an integer and cast to the bank
 * enum when read.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public class RewardResult : IRewardResult
    {
        [JsonProperty("productType")] public int ProductType { get; set; }
        public BankConstants.ProductType ProductTypeEnum => (BankConstants.ProductType)ProductType;
        [JsonProperty("productId")] public long ProductId { get; set; }
        [JsonProperty("quantity")] public int Quantity { get; set; }
        public IExtraResult[] ExtraResults { get; set; }
        [JsonProperty("extraResults")] protected ExtraResult[] extraResults 
        { 
            get => ExtraResults.CastToArray<ExtraResult, IExtraResult>();
            set => ExtraResults = value.CastToArray<IExtraResult, ExtraResult>();
        }
        public IGamerGacha GamerGacha { get; set; }
    }
}
