/*
 * Service counterpart of IShopRepository with the same eleven members and signatures. The
 * difference is that onError on GetShopItems and forceRefresh on both bundle reads default here to
 * null and false.
 */
namespace BridaFen.Pulse.Domain.ShopModule.Services {
  using System;
  using System.Collections.Generic;

  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.RewardsModule;
  using BridaFen.Pulse.Domain.ShopModule.Constants;
  using BridaFen.Pulse.Domain.ShopModule.Models;

  using LCD;
  using LCD.Bank;

  public interface IShopService {
    /// <summary>
    /// Defaults declared on an interface apply only to calls made through that interface type, so
    /// the same call through IShopRepository must pass every argument.
    /// </summary>
    void GetShopItems(Action<List<IGamerShopItem>> onSuccess, Action<IErrors> onError = null);

    /// <summary>
    /// Takes no error callback, unlike GetBundleCampaignItems.
    /// </summary>
    void GetFirstAvailableBundleShopItem(Action<IGamerBundleCampaign> callback, bool forceRefresh = false);

    void GetBundleCampaignItems(Action<List<IGamerBundleCampaign>> callback, Action<IErrors> onError, bool forceRefresh = false);

    List<IGoldShop> GetGoldShopItems();

    void GetEVBERAShopItems(Action<List<IEvberaShop>> callback);

    void PurchaseGold(IPurchase purchase, Action successCallback, Action cannotAffordCallback, Action<IErrors> onErrorCallback);

    void PurchaseBankItem(VCBundle bankItem, Action onDone = null, Action<LCDError> onError = null);

    void PurchaseBundle(VCBundle bundle, Action<IGamerBundleIAP[]> onDone, Action<IErrors> onError);

    void PurchaseShopItem(long itemId, int quantity, IItemPrice price, Action<List<IRewardResult>> onDone, Action<IErrors> onError); 

    void RegisterBundlesUpdatedListener(Action listener);

    void UnregisterBundlesUpdatedListener(Action listener);
  }
}
