/*
 * Immutable-by-convention value describing a price: which product type and item id to pay with,
 * and how many, all fixed by the constructor.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Domain.Models
{
    public class ItemPrice : IItemPrice
    {
        public ItemPrice(BankConstants.ProductType productType, long itemId, int quantity)
        {
            this.ProductType = productType;
            this.ItemId = itemId;
            this.Quantity = quantity;
        }
        public BankConstants.ProductType ProductType { get; set; }
        public long ItemId { get; set; }
        public int Quantity { get; set; }
    }
}
