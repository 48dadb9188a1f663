/*
 * Outcome of a granted product. It holds a raw ProductType int with an enum view in
 * ProductTypeEnum, a quantity, an array of extra results and an IGamerGacha.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.GachaModule.Models;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IRewardResult
    {
        int ProductType { get; set; }
        long ProductId { get; set; }
        int Quantity { get; set; }
        IExtraResult[] ExtraResults { get; set; }
        BankConstants.ProductType ProductTypeEnum { get; }
        IGamerGacha GamerGacha { get; set; }
    }
}
