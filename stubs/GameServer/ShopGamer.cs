// Stand-in for the game server and CDN: the gamer's currencies as items, for what the shop and the
// gacha take and give, and the shop items bought today.
using System.Collections.Generic;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		public int ShopDay;
		public Dictionary<long, int> ShopItemsBought = new Dictionary<long, int>();

		public long ItemQuantity(long itemId)
		{
			return itemId == MasterDataBuilder.GoldItemId ? Gold : itemId == MasterDataBuilder.GemItemId ? Gems : 0;
		}

		public void AddItem(long itemId, long quantity)
		{
			if (itemId == MasterDataBuilder.GoldItemId)
				Gold += quantity;
			else if (itemId == MasterDataBuilder.GemItemId)
				Gems += quantity;
			else
				throw new System.InvalidOperationException("the gamer holds no item " + itemId);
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
