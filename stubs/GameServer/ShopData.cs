// Stand-in for the game server and CDN: the item shop's items for gold and for gems, the purchases the premium
// currency buys, the premium bundles and a bundle campaign, with the terms the server sells them on.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const int ItemProductType = 0;

		// What the server sells a shop item for: the item given, the price, and how many a day.
		internal class ShopItemTerms
		{
			public long ProductId;
			public int Quantity;
			public long CurrencyId;
			public int Price;
			public int DailyLimit;
		}

		internal static readonly Dictionary<long, ShopItemTerms> ShopItems = new Dictionary<long, ShopItemTerms>
		{
			{ 2, new ShopItemTerms { ProductId = GemItemId, Quantity = 10, CurrencyId = GoldItemId, Price = 1000, DailyLimit = 3 } },
			{ 3, new ShopItemTerms { ProductId = GoldItemId, Quantity = 2000, CurrencyId = GemItemId, Price = 10, DailyLimit = 5 } }
		};

		// The purchases the premium currency buys, by id: a continue, battle energy and energy
		// (ids as the game's purchase types), and gold.
		public const long ContinuePurchaseId = 1;
		public const long BattleEnergyPurchaseId = 2;
		public const long EnergyPurchaseId = 3;
		public const long BundleRewardId = 26001;

		static void ShopData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.ItemShop[2] = new ItemShop(2, Text(texts, "loc_shop_item_2", "Gem Pouch"));
			data.ItemShop[3] = new ItemShop(3, Text(texts, "loc_shop_item_3", "Gold Chest"));
			data.Purchase = data.Purchase ?? new Dictionary<long, Purchase>();
			foreach (KeyValuePair<long, Purchase> purchase in new Dictionary<long, Purchase>
			{
				{ ContinuePurchaseId, new Purchase(ContinuePurchaseId, 5, -1, 0, 1) { NameLK = Text(texts, "loc_purchase_1", "Continue") } },
				{ BattleEnergyPurchaseId, new Purchase(BattleEnergyPurchaseId, 5, -1, 0, 5) { NameLK = Text(texts, "loc_purchase_2", "Battle energy") } },
				{ EnergyPurchaseId, new Purchase(EnergyPurchaseId, 5, -1, 0, 50) { NameLK = Text(texts, "loc_purchase_3", "Energy") } },
				{ 10, new Purchase(10, 10, ItemProductType, GoldItemId, 1000) { NameLK = Text(texts, "loc_purchase_10", "1000 Gold") } },
				{ 11, new Purchase(11, 50, ItemProductType, GoldItemId, 6000) { NameLK = Text(texts, "loc_purchase_11", "6000 Gold") } }
			})
			{
				data.Purchase[purchase.Key] = purchase.Value;
			}
			data.GoldShop = new List<GoldShop> { new GoldShop(10, 1), new GoldShop(11, 2) };
			// The premium bundles the bank sells, by its SKUs.
			data.EvberaShop = LCD.Bank.BankSetup.Bundles.Select((b, i) => new EvberaShop(i + 1, b.sku, b.sku, b.sku, i + 1)).ToList();
			// A bundle campaign sold as the bank's second bundle, with gold and a card beside its premium currency.
			data.BundleShop = new List<BundleShop> { new BundleShop(1, Text(texts, "loc_bundle_1", "Frontier Pack"), 1, 1, 1, true, true, Text(texts, "loc_bundle_1_callout", "Best value"), Text(texts, "loc_bundle_1_desc", "Gold and a hero for the road.")) };
			(data.Reward = data.Reward ?? new List<Reward>()).AddRange(new[]
			{
				new Reward(BundleRewardId, ItemProductType, GoldItemId, 5000, false) { DescLK = Text(texts, "loc_bundle_1_gold", "5000 Gold") },
				new Reward(BundleRewardId, CharacterProductType, CharacterId(6), 1, false) { DescLK = Text(texts, "loc_bundle_1_hero", "A hero: Fenn") }
			});
			// The premium currency's name in a bundle's detail, and the congratulation of a purchase.
			Text(texts, "loc_item_evbera", "EVBERA");
			Text(texts, "loc_bundle_purchase_delivery_sub_title", "Purchase complete");
			Text(texts, "loc_item_purchase_delivery_body", "Your item has been delivered.");
		}

		// The bundle campaigns that run: the bundle, its time, how many a gamer may buy and its reward.
		internal static readonly List<BundleCampaignTerms> BundleCampaigns = new List<BundleCampaignTerms>
		{
			new BundleCampaignTerms { BundleId = 1, Sku = "evbera_550", Limit = 1, RewardId = BundleRewardId }
		};

		internal class BundleCampaignTerms
		{
			public long BundleId;
			public string Sku;
			public int Limit;
			public long RewardId;
		}
	}
}
