// Stand-in for the game server and CDN: the gamer's currencies as items and what the game gives the
// gamer, for what the shop, the gacha and the rewards take and give, and the shop items bought today.
using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.BankModule.Constants;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		public int ShopDay;
		// The premium currency the bank holds for the gamer: none, as the bank stand-in sells nothing.
		public long Evbera;
		public int ExtraPvp;
		public Dictionary<long, int> ShopItemsBought = new Dictionary<long, int>();

		public long ItemQuantity(long itemId)
		{
			return itemId == MasterDataBuilder.GoldItemId ? Gold : itemId == MasterDataBuilder.GemItemId ? Gems : 0;
		}

		// Gives the gamer a product (a negative quantity of an item takes it): gold, gems, a character (one already held
		// fuses, up to its rarity's fusions), or essences.
		public void Grant(BankConstants.ProductType type, long productId, long quantity)
		{
			if (type == BankConstants.ProductType.ITEM && productId == MasterDataBuilder.GoldItemId)
				Gold += quantity;
			else if (type == BankConstants.ProductType.ITEM && productId == MasterDataBuilder.GemItemId)
				Gems += quantity;
			else if (type == BankConstants.ProductType.CHARACTER && MasterDataBuilder.Tables.Character.ContainsKey(productId))
			{
				if (!Characters.Contains(productId))
					Characters.Add(productId);
				else
					CharacterFusion[productId] = Math.Min(FusionOf(productId) + (int)quantity, MasterDataBuilder.Tables.Rarity[MasterDataBuilder.Tables.Character[productId].Rarity].FusionNumber);
			}
			else if (type == BankConstants.ProductType.ESSENCE && MasterDataBuilder.Tables.Souls.ContainsKey(productId))
			{
				int num;
				Souls.TryGetValue(productId, out num);
				Souls[productId] = num + (int)quantity;
			}
			else
				throw new GameServer.Refusal(4000, "no product " + type + " " + productId);
		}

		public int ShopItemsBoughtToday(long shopItemId, int today)
		{
			int count;
			return ShopDay == today && ShopItemsBought.TryGetValue(shopItemId, out count) ? count : 0;
		}

		public void CountShopItemBought(long shopItemId, int today, int quantity)
		{
			if (ShopDay != today)
			{
				ShopDay = today;
				ShopItemsBought.Clear();
			}
			ShopItemsBought[shopItemId] = ShopItemsBoughtToday(shopItemId, today) + quantity;
		}
	}
}
