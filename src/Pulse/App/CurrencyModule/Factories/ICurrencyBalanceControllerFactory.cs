/*
 * Declares a factory that builds an ICurrency from a bank product type and an item id.
 */
using BridaFen.Pulse.App.CurrencyModule.Model;
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace BridaFen.Pulse.App.CurrencyModule.Factories
{
    public interface ICurrencyBalanceControllerFactory
    {
        ICurrency Create(BankConstants.ProductType productType, long itemId);
    }
}
