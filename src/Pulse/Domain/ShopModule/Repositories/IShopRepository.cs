/*
 * Shop data access in which reads and purchases report back through callbacks. No defaults are
 * declared here, so forceRefresh and every callback must be passed explicitly. Bundle-change
 * listeners are added and removed through a matching pair of methods.
 */
namespace BridaFen.Pulse.Domain.ShopModule.Repositories {
  using System;
  using System.Collections.Generic;

  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.RewardsModule;
  using BridaFen.Pulse.Domain.ShopModule.Models;

  using LCD;
  using LCD.Bank;

  public interface IShopRepository {
    void GetShopItems(Action<List<IGamerShopItem>> onSuccess, Action<IErrors> onError);

    void GetFirstAvailableBundleShopItem(Action<IGamerBundleCampaign> callback, bool forceRefresh);

    void GetBundleCampaignItems(Action<List<IGamerBundleCampaign>> callback, Action<IErrors> onError, bool forceRefresh);

    /// <summary>
    /// The one read here that returns its list directly instead of through a callback.
    /// </summary>
    List<IGoldShop> GetGoldShopItems();

    void GetEVBERAShopItems(Action<List<IEvberaShop>> callback);

    void PurchaseGold(IPurchase purchase, Action successCallback, Action cannotAffordCallback, Action<IErrors> onErrorCallback);

    /// <summary>
    /// Unlike the other purchases, this one reports failure as LCDError, and both of its callbacks
    /// may be omitted.
    /// </summary>
    void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null);

    void PurchaseBundle(VCBundle bundle, Action<IGamerBundleIAP[]> onDone, Action<IErrors> onError);

    void PurchaseShopItem(long itemId, int quantity, IItemPrice price, Action<List<IRewardResult>> onDone, Action<IErrors> onError); 

    void RegisterBundlesUpdatedListener(Action listener);

    void UnregisterBundlesUpdatedListener(Action listener);
  }
}
