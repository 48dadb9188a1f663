/*
 * Acts as the shop facade: every method hands its arguments unchanged to the injected repository,
 * and in ShopRepository that repository does the server requests, bundle caching and purchases.
 * The only behaviour of its own is the null check at construction and the defaults: forceRefresh
 * is false, and GetShopItems' onError and PurchaseBankItem's callbacks are null.
 */
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Repositories;
using LCD;
using LCD.Bank;

namespace BridaFen.Pulse.Domain.ShopModule.Services
{
	public class ShopService : IShopService
	{
		private IShopRepository _shopRepository;

		/// <summary>
		/// Rejects a null repository at construction, so no later call needs to check it.
		/// </summary>
		public ShopService (IShopRepository shopRepository)
		{
			if (shopRepository == null) {
				throw new ArgumentNullException ("IShopRepository == null");
			}
			_shopRepository = shopRepository;
		}

		public void GetShopItems (Action<List<IGamerShopItem>> onSuccess, Action<IErrors> onError = null)
		{
			_shopRepository.GetShopItems (onSuccess, onError);
		}

		/// <summary>
		/// With forceRefresh false, ShopRepository serves cached bundles and reaches the server
		/// only while its cache is null.
		/// </summary>
		public void GetFirstAvailableBundleShopItem (Action<IGamerBundleCampaign> callback, bool forceRefresh = false)
		{
			_shopRepository.GetFirstAvailableBundleShopItem (callback, forceRefresh);
		}

		public void GetBundleCampaignItems (Action<List<IGamerBundleCampaign>> callback, Action<IErrors> onError, bool forceRefresh = false)
		{
			_shopRepository.GetBundleCampaignItems (callback, onError, forceRefresh);
		}

		public List<IGoldShop> GetGoldShopItems ()
		{
			return _shopRepository.GetGoldShopItems ();
		}

		public void GetEVBERAShopItems (Action<List<IEvberaShop>> callback)
		{
			_shopRepository.GetEVBERAShopItems (callback);
		}

		/// <summary>
		/// A zero EvberaCost skips the affordability sync in ShopRepository and goes straight to
		/// the purchase service.
		/// </summary>
		public void PurchaseGold (IPurchase purchase, Action successCallback, Action cannotAffordCallback, Action<IErrors> onErrorCallback)
		{
			_shopRepository.PurchaseGold (purchase, successCallback, cannotAffordCallback, onErrorCallback);
		}

		public void PurchaseBankItem (VCBundle bankItem, Action onDone = null, Action<LCD.LCDError> onError = null)
		{
			_shopRepository.PurchaseBankItem (bankItem, onDone, onError);
		}
			
		public void PurchaseBundle (VCBundle bundle, Action<IGamerBundleIAP[]> onDone, Action<IErrors> onError)
		{
			_shopRepository.PurchaseBundle (bundle, onDone, onError);
		}

		/// <summary>
		/// ShopRepository sends no request and calls onError with null when the gamer cannot afford
		/// the price.
		/// </summary>
		public void PurchaseShopItem (long itemId, int quantity, IItemPrice price, Action<List<IRewardResult>> onDone, Action<IErrors> onError)
		{
			_shopRepository.PurchaseShopItem (itemId, quantity, price, onDone, onError);
		}

		public void RegisterBundlesUpdatedListener (Action listener)
		{
			_shopRepository.RegisterBundlesUpdatedListener (listener);
		}

		public void UnregisterBundlesUpdatedListener (Action listener)
		{
			_shopRepository.UnregisterBundlesUpdatedListener (listener);
		}

	}
}
