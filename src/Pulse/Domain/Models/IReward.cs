/*
 * Reward record keyed by RewardId: an int product type with a get-only typed
 * BankConstants.ProductType, a product id, a quantity, a Repeat flag, a description key and a
 * get-only localized description.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IReward : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long RewardId { get; set; }
        int ProductType { get; set; }
        BankConstants.ProductType ProductTypeEnum { get; }
        long ProductId { get; set; }
        int Quantity { get; set; }
        bool Repeat { get; set; }
        string DescLK { get; set; }
        string LocalizedDescription { get; }
    }
}
