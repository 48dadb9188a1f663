// Stand-in for the game server and CDN: the item shop, sold for the gamer's items within a daily limit.
using System;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void ShopEndpoints()
		{
			endpoints.Add(Route(new ShopItemListRequest().Path), (token, gamer, body) => new JObject { ["list"] = ShopItemList(gamer) });
			endpoints.Add(Route(new ShopItemPurchaseRequest(0).Path), BuyShopItem);
			// No bundle campaign runs on the stand-in: the home screen's bundle widget gets an empty list.
			endpoints.Add(Route(new BundleCampaignListRequest().Path), (token, gamer, body) => new JObject { ["list"] = new JArray() });
		}

		static int Today()
		{
			return Now() / 86400;
		}

		static JArray ShopItemList(GamerState gamer)
		{
			var list = new JArray();
			foreach (var item in MasterDataBuilder.ShopItems)
			{
				int count = gamer.ShopItemsBoughtToday(item.Key, Today());
				list.Add(new JObject
				{
					["id"] = item.Key, ["productType"] = MasterDataBuilder.ItemProductType, ["productId"] = item.Value.ProductId,
					["quantity"] = item.Value.Quantity, ["currencyId"] = item.Value.CurrencyId, ["price"] = item.Value.Price,
					["startAt"] = Today() * 86400, ["endAt"] = (Today() + 1) * 86400, ["limit"] = item.Value.DailyLimit, ["limitType"] = 1,
					["buyable"] = count < item.Value.DailyLimit && gamer.ItemQuantity(item.Value.CurrencyId) >= item.Value.Price, ["count"] = count
				});
			}
			return list;
		}

		JObject BuyShopItem(string token, GamerState gamer, JObject body)
		{
			long id = body != null && body["id"] != null ? (long)body["id"] : 0;
			int quantity = body != null && body["quantity"] != null ? (int)body["quantity"] : 1;
			MasterDataBuilder.ShopItemTerms terms;
			if (!MasterDataBuilder.ShopItems.TryGetValue(id, out terms) || quantity < 1)
			{
				throw new InvalidOperationException("no shop item " + id);
			}
			if (gamer.ShopItemsBoughtToday(id, Today()) + quantity > terms.DailyLimit)
			{
				throw new InvalidOperationException("shop item " + id + " is sold out today");
			}
			if (gamer.ItemQuantity(terms.CurrencyId) < (long)terms.Price * quantity)
			{
				throw new InvalidOperationException("not enough of item " + terms.CurrencyId + " for shop item " + id);
			}
			gamer.Grant(BankConstants.ProductType.ITEM, terms.CurrencyId, -(long)terms.Price * quantity);
			gamer.Grant(BankConstants.ProductType.ITEM, terms.ProductId, (long)terms.Quantity * quantity);
			gamer.CountShopItemBought(id, Today(), quantity);
			return new JObject
			{
				["item"] = new JObject { ["productType"] = MasterDataBuilder.ItemProductType, ["productId"] = terms.ProductId, ["quantity"] = terms.Quantity * quantity, ["extraResults"] = new JArray() }
			};
		}
	}
}
