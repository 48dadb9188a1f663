/*
 * Read-only view of a shop item bought with a currency, carrying its price, sale window, purchase
 * limit and remaining copies.
 */
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.ShopModule.Constants;

namespace BridaFen.Pulse.Domain.ShopModule.Models {

  public interface IGamerShopItem {

    long Id { get; }

    /// <summary>
    /// Raw int behind ProductType; limitType pairs with LimitType the same way, so each is exposed
    /// in both forms.
    /// </summary>
    int productType { get; }

    BankConstants.ProductType ProductType { get; }

    long ProductId { get; }

    int Quantity { get; }

    long CurrencyId { get; }

    int Price { get; }

    int StartAt { get; }

    int EndAt { get; }

    int Limit { get; }

    int limitType { get; }

    ShopConstants.ItemLimitType LimitType { get; }

    bool Buyable { get; }

    bool StillPurchasable { get; }

    int Count { get; }

    int CopiesLeft { get; }

    int TimeToNextSale { get; }

    IItemShop ItemShop { get; }

    IItemPrice ItemPrice { get; }

  }

}
