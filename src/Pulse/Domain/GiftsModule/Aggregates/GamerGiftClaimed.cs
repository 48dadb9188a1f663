/*
 * The result of claiming a gift, read from JSON and also usable as a reward result. Newtonsoft
 * fills the protected extraResults property with concrete ExtraResult items. Its setter converts
 * them into the IExtraResult array exposed as ExtraResults, and serialization converts them back.
 * ProductTypeEnum casts the raw product type integer.
 */
using Newtonsoft.Json;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GiftsModule.Aggregates
{
    public class GamerGiftClaimed : IGamerGiftClaimed, IRewardResult
    {
        public GamerGiftClaimed()
        {
            // Default constructor
        }

        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("productType")]
        public int ProductType { get; set; }

        [JsonProperty("productId")]
        public long ProductId { get; set; }

        public IExtraResult[] ExtraResults { get; set; }

        /// <summary>
        /// Newtonsoft uses this protected member because it carries JsonProperty. It exists only to
        /// convert between the concrete JSON type and the interface array.
        /// </summary>
        [JsonProperty("extraResults")]
        protected ExtraResult[] extraResults
        {
            get
            {
                return ExtraResults.CastToArray<ExtraResult, IExtraResult>();
            }
            set
            {
                ExtraResults = value.CastToArray<IExtraResult, ExtraResult>();
            }
        }

        public BankConstants.ProductType ProductTypeEnum
        {
            get { return (BankConstants.ProductType)ProductType; }
        }

        public IGamerGacha GamerGacha { get; set; }
    }
}
