using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BankModule.Services;
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.LCDModule.Services;
using BridaFen.Pulse.Domain.LocalizationModule.Services;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.ShopModule.Models;
using LCD.Bank;
using ThriftMasterData;

namespace BridaFen.Pulse.Domain.ShopModule.Repositories
{
	/// <summary>
	/// Shop data access: server shop items, master-data gold and premium-currency offers, and
	/// bundle campaigns cached here after being matched with their LCD bundles by SKU.
	/// </summary>
	public class ShopRepository : IShopRepository
	{
		private IServerCommunicationService _serverCommunicationService;
		private IDataModelService _dataModelService;
		private ILCDService _lcdService;
		private IPurchaseService _purchaseService;
		private IBankService _bankService;
		private IGamerService _gamerService;
		private IErrorService _errorService;
		private ILocalizationService _localizationService;
		private List<IGamerBundleCampaign> _cachedBundleItems;

		/// <summary>
		/// Starts as an empty delegate so the setter can invoke it even when no listener is
		/// registered.
		/// </summary>
		private System.Action BundlesUpdatedEvent = () => {
		};

		// Assigning a list keeps only the available bundles, sorts them by display order
		// and notifies the bundle listeners.
		private List<IGamerBundleCampaign> CachedBundleItems {
			// Setting null clears the cache and still raises the event, so listeners must handle a
			// null list.
			set {
				_cachedBundleItems = value;
				if (_cachedBundleItems != null) {
					// FindAll returns a new list, so the caller's list is never filtered or
					// reordered in place.
					_cachedBundleItems = _cachedBundleItems.FindAll (b => b.Available);

					// Ascending DisplayOrder, so index 0 is what GetFirstBundleItem returns as the
					// first bundle.
					_cachedBundleItems.Sort ((IGamerBundleCampaign b1, IGamerBundleCampaign b2) => {
						return b1.BundleShop.DisplayOrder.CompareTo (b2.BundleShop.DisplayOrder);
					});
				}

				if (BundlesUpdatedEvent != null) {
					BundlesUpdatedEvent.Invoke ();
				}
			}
		}

		public ShopRepository (IServerCommunicationService serverCommunicationService, IDataModelService dataModelService, ILCDService lcdService, IPurchaseService purchaseService, IBankService bankService, IGamerService gamerService, IErrorService errorService, ILocalizationService localizationService)
		{
			if (serverCommunicationService == null) {
				throw new ArgumentNullException ("IServerCommunicationService == null");
			}
			if (dataModelService == null) {
				throw new ArgumentNullException ("IDataModelService == null");
			}
			if (lcdService == null) {
				throw new ArgumentNullException ("ILCDService == null");
			}
			if (purchaseService == null) {
				throw new ArgumentNullException ("IPurchaseService == null");
			}
			if (bankService == null) {
				throw new ArgumentNullException ("IBankService == null");
			}
			if (gamerService == null) {
				throw new ArgumentNullException ("IGamerService == null");
			}
			if (errorService == null) {
				throw new ArgumentNullException ("IErrorService == null");
			}
			_serverCommunicationService = serverCommunicationService;
			_dataModelService = dataModelService;
			_lcdService = lcdService;
			_purchaseService = purchaseService;
			_bankService = bankService;
			_gamerService = gamerService;
			_errorService = errorService;
			// The localization service is not null-checked, unlike the other dependencies; it is
			// only used when building the currency reward.
			_localizationService = localizationService;
		}

		public void GetShopItems (Action<List<IGamerShopItem>> onSuccess, Action<IErrors> onError)
		{
			ShopItemListRequest request = new ShopItemListRequest ();
			_serverCommunicationService.SupernovaGetRequest (request, (ShopItemListResponse response) => {
				if (onSuccess != null) {
					List<IGamerShopItem> list = new List<IGamerShopItem> (response.GamerShopItemList);
					// Sorted by price from highest to lowest: prices 50, 200, 100 come back as
					// 200, 100, 50.
					list.Sort ((IGamerShopItem x, IGamerShopItem y) => y.Price.CompareTo (x.Price));
					onSuccess (list);
				}
			}, onError);
		}

		// Gets the first available bundle item. If forceRefresh is true or _cachedBundleItems is null,
		// refreshes the bundle list and passes it to the callback. Otherwise, if _cachedBundleItems is
		// not null, immediately passes the first item in _cachedBundleItems to the callback.
		public void GetFirstAvailableBundleShopItem (Action<IGamerBundleCampaign> callback, bool forceRefresh)
		{
			if (forceRefresh || _cachedBundleItems == null) {
				// Force the refresh.
				RefreshBundles (() => {
					if (callback != null) {
						callback (GetFirstBundleItem ());
					}
				});
			} else if (callback != null) {
				// Use the cached data.
				callback (GetFirstBundleItem ());
			}
		}

		// Gets the bundle items. If forceRefresh is true or _cachedBundleItems is null,
		// refreshes the bundle list and passes it to the callback. Otherwise, if _cachedBundleItems is
		// not null, immediately passes _cachedBundleItems to the callback.
		public void GetBundleCampaignItems (Action<List<IGamerBundleCampaign>> callback, Action<IErrors> onError, bool forceRefresh)
		{
			if (forceRefresh || _cachedBundleItems == null) {
				// Force the refresh.
				RefreshBundles (() => {
					// A refresh that fails sets the cache to null, so later calls refresh again
					// instead of using the cache.
					callback (_cachedBundleItems);
				}, (IErrors error) => {
					onError (error);
				});
			} else {
				// Use the cached data.
				callback (_cachedBundleItems);
			}
		}

		public void GetEVBERAShopItems (Action<List<IEvberaShop>> callback)
		{
			if (_lcdService.IsReady) {
				// LCD is ready. We can query available bundles.
				GetEVBERAShopItemsWhenLCDIsReady (callback);
			} else {
				// LCD is not ready. We need to refresh the bundles before querying available bundles.
				RefreshLCDBundlesAndGetEVBERAShopItems (callback);
			}
		}

		public List<IGoldShop> GetGoldShopItems ()
		{
			return _dataModelService.GetListMasterDataModel<IGoldShop> ();
		}

		public void PurchaseGold (IPurchase purchase, Action successCallback, Action cannotAffordCallback, Action<IErrors> onErrorCallback)
		{
			// A purchase with no premium-currency cost goes to the server without the bank sync
			// and affordability check.
			if (purchase.EvberaCost == 0) {
				_purchaseService.Purchase<BaseResponse> ((int)purchase.Id, (BaseResponse response) => {
					if (successCallback != null) {
						successCallback ();
					}
				}, onErrorCallback);
			} else {
				// The bank is synced before the balance is checked, so a stale local balance does
				// not decide the purchase.
				_bankService.CanAffordEVBERAAfterSync (purchase.EvberaCost, (bool canAfford) => {
					if (canAfford) {
						_purchaseService.Purchase<BaseResponse> ((int)purchase.Id, (BaseResponse response) => {
							if (successCallback != null) {
								successCallback ();
							}
						}, onErrorCallback);
					} else {
						// Unlike the other callbacks this one is not null-checked, so callers must
						// pass it whenever EvberaCost is not zero.
						cannotAffordCallback ();
					}
				}, (IErrors syncError) => {
					if (onErrorCallback != null) {
						onErrorCallback (syncError);
					}
				});
			}
		}

		public void PurchaseBankItem (VCBundle bankItem, Action onDone = null, Action<LCD.LCDError> onError = null)
		{
			_lcdService.PurchaseBankItem (bankItem, onDone, onError);
		}
			
		public void PurchaseBundle (VCBundle bundle, Action<IGamerBundleIAP[]> onDone, Action<IErrors> onError)
		{
			// Order matters: the store purchase completes first, then the server is told, then the
			// bundle cache is rebuilt before onDone runs.
			_lcdService.PurchaseBankItem (bundle, onDone: () => {
				BundleIAPDoneRequest request = new BundleIAPDoneRequest ();
				_serverCommunicationService.SupernovaPostRequest (request.Path, request, (BundleIAPDoneResponse response) => {
					// Refresh the bundles because after IAP-ing, we can no longer purchase that bundle.
					RefreshBundles (onDone: () => {
						if (onDone != null) {
							// Call the onDone callback with the gamer bundle IAP array returned by the server.
							onDone (response.GamerBundleIAPArray);
						}
					});
				}, onError);
			}, onError: (LCD.LCDError lcdError) => {
				if (onError != null) {
					// LCD errors are turned into IErrors so both failure paths report through the
					// same callback type.
					onError (_errorService.GetTransactionError (lcdError));
				}
			});
		}

		public void PurchaseShopItem (long itemId, int quantity, IItemPrice price, Action<List<IRewardResult>> onDone, Action<IErrors> onError)
		{
			// This check is done only on the client; the server request is never sent when it
			// fails.
			if (_gamerService.CanAfford (price)) {
				// Only hit the server if the gamer can definitely afford the item.
				ShopItemPurchaseRequest request = new ShopItemPurchaseRequest (itemId: itemId, quantity: quantity);
				_serverCommunicationService.SupernovaPostRequest (request, (ShopItemPurchaseResponse response) => {
					if (onDone != null) {
						onDone (new List<IRewardResult> {
							response.Item
						});
					}
				}, onError);

			} else {
				// A null error here means the gamer cannot afford the item, not that a request
				// failed; onError must not be null here.
				onError (null);
			}

		}

		public void RegisterBundlesUpdatedListener (Action listener)
		{
			BundlesUpdatedEvent += listener;
		}

		public void UnregisterBundlesUpdatedListener (Action listener)
		{
			BundlesUpdatedEvent -= listener;
		}

		private void RefreshLCDBundlesAndGetEVBERAShopItems (Action<List<IEvberaShop>> callback)
		{
			// Every outcome still calls back, falling back to master data without LCD bundles when
			// the refresh fails.
			_lcdService.RefreshBundles ((LCD.LCDError error) => {
				if (error != null) {
					// Retrieve bundles from the cache as a result of a handled error.
					callback (_dataModelService.GetListMasterDataModel<IEvberaShop> ());
				} else if (!_lcdService.IsReady || _lcdService.Bundles == null) {
					// LCD is in a bad state. Retrieve bundles from the cache and don't
					// show unavailable EVBERA bundles.
					callback (_dataModelService.GetListMasterDataModel<IEvberaShop> ());
				} else {
					// LCD is ready. We can query available bundles.
					GetEVBERAShopItemsWhenLCDIsReady (callback);
				}
			});
		}

		private void GetEVBERAShopItemsWhenLCDIsReady (Action<List<IEvberaShop>> callback)
		{
			List<IEvberaShop> evberaShopItems = _dataModelService.GetListMasterDataModel<IEvberaShop> ();

			for (int i = 0; i < evberaShopItems.Count; i++) {
				if (!evberaShopItems [i].IsInviteItem) {
					// Retrieve the correct bundles according to the LCD. This is how
					// we know which bundles are available.
					evberaShopItems [i].EVBERABundle = _lcdService.GetBundleBySku (evberaShopItems [i].SKU);
				}
			}
			callback (evberaShopItems);
		}

		private IGamerBundleCampaign GetFirstBundleItem ()
		{
			if (_cachedBundleItems != null && _cachedBundleItems.Count > 0) {
				return _cachedBundleItems [0];
			} else {
				return null;
			}
		}

		public List<IReward> GetRewardListForBundle (IGamerBundleCampaign bundle)
		{
			// A null rewards list skips the currency insert and is returned as null.
			List<IReward> rewards = _dataModelService.GetListMasterDataModelWithPredicate<IReward> (x => x.RewardId == bundle.RewardId);

			// Manually insert the release sale EVBERA currency into the rewards list.
			if (rewards != null && bundle.EVBERABundle != null) {
				Reward r = new Reward (bundle.RewardId, bundle.EVBERABundle, _localizationService);
				// Inserted at index 0 so the premium currency reward is listed before the
				// master-data rewards.
				rewards.Insert (0, r);
			}

			return rewards;
		}

		// Sets CachedBundleItems with the up to date GamerBundleIAP data. Calls callback some time afterwards.
		private void RefreshBundles (Action onDone = null, Action<IErrors> onError = null)
		{
			// Retrieve _cachedBundleItems
			GetCompleteBundleCampaignList ((List<IGamerBundleCampaign> bundles) => {
				CachedBundleItems = bundles;
				if (onDone != null) {
					onDone ();
				}
			}, (IErrors error) => {
				CachedBundleItems = null;
				if (onError != null) {
					onError (error);
				}
			}, true);
		}

		// Returns a bundle item list where each item has VCBundle values corresponding to its SKU (based on LCD).
		// If forceRefresh is true, make sure to call it from a bundle call that requires LCD to be ready. Otherwise
		// it's okay to lose the player's bundle if the LCD is not ready.
		private void GetCompleteBundleCampaignList (Action<List<IGamerBundleCampaign>> callback, Action<IErrors> onError, bool forceRefresh)
		{
			GetBundleCampaignList ((List<IGamerBundleCampaign> bundleCampaignList) => {
				if (bundleCampaignList != null) {
					// Initializing this to the same size of the list bundleCampaignList will be over optimization.
					List<IGamerBundleCampaign> bundleCampaignWithLCDBundleList = new List<IGamerBundleCampaign> ();

					// The LCD data is reused only when no refresh was asked for and the LCD is
					// already ready.
					if (!forceRefresh && _lcdService.IsReady) {
						// If this is called before a bundle call, forceRefresh will be true and the LCD bundle info will be refreshed before getting
						// the _cachedBundleItems with the LCD bundle data. Otherwise, when called after a bundle
						// call, the LCD should still be initialized (or at least ready), and should still have the bundle data.
						for (int i = 0; i < bundleCampaignList.Count; i++) {
							bundleCampaignList [i].EVBERABundle = _lcdService.GetBundleBySku (bundleCampaignList [i].SKU);
							bundleCampaignList [i].SetRewardList (GetRewardListForBundle (bundleCampaignList [i]));
							if (bundleCampaignList [i].EVBERABundle != null) {
								// This will omit _cachedBundleItems whose SKU's don't have an LCD bundle.
								bundleCampaignWithLCDBundleList.Add (bundleCampaignList [i]);
							}
						}
						if (callback != null) {
							callback (bundleCampaignWithLCDBundleList);
						}
					} else {
						// Otherwise, we need to refresh LCD bundle info before retrieving them.
						_lcdService.RefreshBundles (delegate (LCD.LCDError lcdError) {
							// Handle the possible error case
							if (lcdError != null) {
								if (onError != null) {
									onError (_errorService.GetTransactionError (lcdError));
								}
							} else {
								for (int i = 0; i < bundleCampaignList.Count; i++) {

									bundleCampaignList [i].EVBERABundle = _lcdService.GetBundleBySku (bundleCampaignList [i].SKU);
									bundleCampaignList [i].SetRewardList (GetRewardListForBundle (bundleCampaignList [i]));
									if (bundleCampaignList [i].EVBERABundle != null) {
										// This will omit _cachedBundleItems whose SKU's don't have an LCD bundle.
										bundleCampaignWithLCDBundleList.Add (bundleCampaignList [i]);
									}
								}
								if (callback != null) {
									callback (bundleCampaignWithLCDBundleList);
								}
							}
						});
					}
				} else {
					// A null server list is passed through unchanged, which makes the setter clear
					// the cache.
					if (callback != null) {
						callback (bundleCampaignList);
					}
				}
			}, (IErrors error) => {
				if (onError != null) {
					onError (error);
				}
			});
		}

		// Gets the bundle items from server.
		private void GetBundleCampaignList (Action<List<IGamerBundleCampaign>> onSuccess, Action<IErrors> onError)
		{
			BundleCampaignListRequest request = new BundleCampaignListRequest ();
			_serverCommunicationService.SupernovaGetRequest (
				request.Path, 
				(BundleCampaingListResponse response) => {
					onSuccess (new List<IGamerBundleCampaign> (response.GamerBundleCampaignList));
				}, 
				onError,
				null
			);
		}
			
	}
}
