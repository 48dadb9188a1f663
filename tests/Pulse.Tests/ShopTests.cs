/*
 * Buys from the shop, the gold shop and the purchase service of a signed-in gamer, then checks the
 * server's gamer, the wallet and the listed items. Shop resolves the shop service only after
 * installing the shop scene's bindings into the container. Purchases wait for their callbacks with
 * TestGame.RunUntil. The one exception is the refused purchase, which answers before that call
 * returns.
 */
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.App.Installers;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.PurchaseModule.Constants;
using BridaFen.Pulse.Domain.PurchaseModule.Services;
using BridaFen.Pulse.Domain.RewardsModule;
using BridaFen.Pulse.Domain.Services;
using BridaFen.Pulse.Domain.ShopModule.Models;
using BridaFen.Pulse.Domain.ShopModule.Services;
using Pulse.GameServer;
using UnityEngine;
using Xunit;
using Zenject;

namespace Pulse.Tests
{
	public class ShopTests
	{
		// The shop scene's bindings, which the host leaves out of the app-wide container.
		static IShopService Shop(DiContainer container)
		{
			// InstallScene adds the ShopModuleInstaller bindings to the container, and the shop
			// service is then resolved from the result.
			return TestGame.InstallScene(container, new GameObject().AddComponent<ShopModuleInstaller>()).Resolve<IShopService>();
		}

		[Fact]
		public void TheGamerBuysAShopItemWithGold()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var shop = Shop(container);
				List<IGamerShopItem> items = null;
				shop.GetShopItems(list => items = list);
				Assert.True(TestGame.RunUntil(() => items != null));
				// Exactly one item must be priced in the gold item, otherwise Single throws.
				IGamerShopItem item = items.Single(i => i.CurrencyId == MasterDataBuilder.GoldItemId);

				var gamer = TestGame.Gamer(server);
				// Read from the server's gamer before buying, so the change can be compared.
				long gold = gamer.Gold, gems = gamer.Gems;
				List<IRewardResult> bought = null;
				IErrors error = null;
				shop.PurchaseShopItem(item.Id, 1, item.ItemPrice, rewards => bought = rewards, e => error = e);
				Assert.True(TestGame.RunUntil(() => bought != null || error != null));
				Assert.Equal(item.Quantity, Assert.Single(bought).Quantity);
				// The item costs its price in gold and pays its quantity in gems.
				Assert.Equal(gold - item.Price, gamer.Gold);
				Assert.Equal(gems + item.Quantity, gamer.Gems);
			}
		}

		[Fact]
		public void AShopItemTheGamerCannotAffordIsRefusedWithoutAskingTheServer()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				var shop = Shop(container);
				bool refused = false, bought = false;
				// A price of int.MaxValue can never be paid. The refusal comes through the error
				// callback with a null error, at once, with no request made.
				shop.PurchaseShopItem(2, 1, new ItemPrice(BankConstants.ProductType.ITEM, 1, int.MaxValue), rewards => bought = true, e => refused = e == null);
				Assert.True(refused);
				List<IGamerShopItem> items = null;
				shop.GetShopItems(list => items = list);
				Assert.True(TestGame.RunUntil(() => items != null));
				// The first item's count stays 0, so nothing was recorded as bought.
				Assert.Equal(0, items[0].Count);
				Assert.False(bought);
			}
		}

		[Fact]
		public void GoldCostingThePremiumCurrencyIsRefusedWhileTheWalletIsEmpty()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				IPurchase purchase = container.Resolve<IDataModelService>().GetListMasterDataModel<IGoldShop>()[0].Purchase;
				bool cannotAfford = false, bought = false;
				IErrors error = null;
				// An empty premium wallet must end in the cannot-afford callback, not in a
				// purchase or an error.
				Shop(container).PurchaseGold(purchase, () => bought = true, () => cannotAfford = true, e => error = e);
				Assert.True(TestGame.RunUntil(() => cannotAfford || bought || error != null));
				Assert.True(cannotAfford);
			}
		}

		[Fact]
		public void AnEnergyRefillPaidWithThePremiumCurrencyRaisesTheGamersEnergy()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				IPurchase refill = container.Resolve<IDataModelService>().GetMasterDataModelEntryById<IPurchase>((long)PurchaseConstants.PurchaseTypes.STAMINA);
				var gamers = container.Resolve<IGamerService>();
				int energy = gamers.GetGamerCurrentEnergy();
				// The gamer's premium currency on the server, as only a test sets it.
				TestGame.Gamer(server).Evbera = refill.EvberaCost;
				TestGame.Answer<BaseResponse>((ok, fail) => container.Resolve<IPurchaseService>().Purchase(PurchaseConstants.PurchaseTypes.STAMINA, ok, fail));
				// For example, energy 20 with a refill quantity of 30 must end at 50.
				Assert.Equal(energy + refill.Quantity, gamers.GetGamerCurrentEnergy());
			}
		}

		[Fact]
		public void TheBundleCampaignOfTheMasterDataIsListedWithTheBanksBundleAndItsRewards()
		{
			using (var server = TestGame.SignedIn(out var container))
			{
				List<IGamerBundleCampaign> bundles = null;
				Shop(container).GetBundleCampaignItems(list => bundles = list, null, true);
				Assert.True(TestGame.RunUntil(() => bundles != null));
				IGamerBundleCampaign bundle = Assert.Single(bundles);
				Assert.Equal(bundle.SKU, bundle.EVBERABundle.sku);
				Assert.Equal(bundle.Id, bundle.BundleShop.BundleId);
				// The reward types must come in this order: premium currency, item, then
				// character.
				Assert.Equal(new[] { BankConstants.ProductType.EVBERA, BankConstants.ProductType.ITEM, BankConstants.ProductType.CHARACTER }, bundle.Rewards.Select(r => (BankConstants.ProductType)r.ProductType));
			}
		}
	}
}
