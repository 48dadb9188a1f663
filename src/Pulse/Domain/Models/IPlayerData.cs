/*
 * Settable player data row keyed by Id, holding an int product type with its get-only typed
 * BankConstants.ProductType, a product id, a Deck and a Qty.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPlayerData : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        int ProductType { get; set; }
        long ProductId { get; set; }
        int Deck { get; set; }
        int Qty { get; set; }
        BankConstants.ProductType ProductTypeEnum { get; }
    }
}
