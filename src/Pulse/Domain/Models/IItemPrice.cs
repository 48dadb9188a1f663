/*
 * Settable price descriptor that pairs a bank product type and an item id with a quantity; unlike
 * its neighbours it extends no data-model interface.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IItemPrice
    {
        BankConstants.ProductType ProductType { get; set; }
        long ItemId { get; set; }
        int Quantity { get; set; }
    }
}
