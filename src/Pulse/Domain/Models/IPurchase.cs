/*
 * Contract for a purchase offer with an id, an int EvberaCost, a name and its key, and the product
 * it grants as an int type, id and quantity.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPurchase : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        int EvberaCost { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string LocalizedName { get; }
        int ProductType { get; set; }
        long ProductId { get; set; }
        int Quantity { get; set; }
        /// <summary>
        /// Get-only derived views beside the settable int fields: a typed CostType, an IItemPrice
        /// and a PurchaseConstants.PurchaseTypes.
        /// </summary>
        BankConstants.ProductType CostType { get; }
        IItemPrice ItemPrice { get; }
        PurchaseConstants.PurchaseTypes PurchaseType { get; }
    }
}
