// Stand-in for the game server and CDN: the item shop's second item and the gold purchases, with
// the terms the server sells the shop's items on.
using System.Collections.Generic;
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
			{ 2, new ShopItemTerms { ProductId = GemItemId, Quantity = 10, CurrencyId = GoldItemId, Price = 1000, DailyLimit = 3 } }
		};

		static void ShopData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.ItemShop[2] = new ItemShop(2, Text(texts, "loc_shop_item_2", "Gem Pouch"));
			// Gold bought with the premium currency.
			data.Purchase = new Dictionary<long, Purchase>
			{
				{ 1, new Purchase(1, 10, ItemProductType, GoldItemId, 1000) }
			};
		}
	}
}
