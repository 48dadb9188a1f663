/*
 * Payload naming a bank product by its enum type and product id.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IProductPayload
    {
        BankConstants.ProductType ProductType { get; set; }
        long ProductId { get; set; }
    }
}
