// Stand-in for the game server and CDN: the item shop, sold for the gamer's items within a daily limit, the
// bundle campaigns, and the purchases paid in the premium currency.
using System.Linq;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Domain.ErrorModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public partial class GameServer
	{
		void ShopEndpoints()
		{
			endpoints.Add(Route(new ShopItemListRequest().Path), (token, gamer, body) => new JObject { ["list"] = ShopItemList(gamer) });
			endpoints.Add(Route(new ShopItemPurchaseRequest(0).Path), BuyShopItem);
			endpoints.Add(Route(new BundleCampaignListRequest().Path), (token, gamer, body) => new JObject { ["list"] = BundleCampaignList() });
			endpoints.Add(Route(new PurchaseRequest(0).Path), (token, gamer, body) => Purchase(gamer, body != null && body["purchaseId"] != null ? (long)body["purchaseId"] : 0));
			endpoints.Add(Route(new PurchaseEnergyRequest().Path), (token, gamer, body) => Purchase(gamer, MasterDataBuilder.EnergyPurchaseId));
			endpoints.Add(Route(new PurchaseBattleEnergyRequest().Path), (token, gamer, body) => Purchase(gamer, MasterDataBuilder.BattleEnergyPurchaseId));
			endpoints.Add(Route(new PurchaseContinueRequest().Path), (token, gamer, body) => Purchase(gamer, MasterDataBuilder.ContinuePurchaseId));
		}

		// None is bought yet: the bank stand-in sells no bundle.
		static JArray BundleCampaignList()
		{
			var list = new JArray();
			foreach (var campaign in MasterDataBuilder.BundleCampaigns.Where(c => MasterDataBuilder.Tables.BundleShop.Any(b => b.BundleId == c.BundleId)))
			{
				list.Add(new JObject
				{
					["id"] = campaign.BundleId, ["startAt"] = MasterDataBuilder.StartTime, ["endAt"] = MasterDataBuilder.EndTime, ["limit"] = campaign.Limit,
					["rewardId"] = campaign.RewardId, ["androidSKU"] = campaign.Sku, ["iosSKU"] = campaign.Sku, ["unitySKU"] = campaign.Sku, ["purchased"] = 0
				});
			}
			return list;
		}

		// Takes the purchase's premium-currency cost and gives what it buys: its product, energy,
		// battle energy or a continue of the stage the gamer plays.
		JObject Purchase(GamerState gamer, long purchaseId)
		{
			Purchase purchase;
			if (!MasterDataBuilder.Tables.Purchase.TryGetValue(purchaseId, out purchase))
			{
				throw new Refusal(ErrorConstants.EVENT_EXPIRED_ERROR_CODE, "no purchase " + purchaseId);
			}
			if (gamer.Evbera < purchase.EvberaCost)
			{
				throw new Refusal(ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE, "not enough premium currency for purchase " + purchaseId);
			}
			gamer.Evbera -= purchase.EvberaCost;
			switch (purchaseId)
			{
				case MasterDataBuilder.EnergyPurchaseId:
					gamer.ExtraEnergy += purchase.Quantity;
					return MetaPatch(new JObject(), gamer, true, "stats");
				case MasterDataBuilder.BattleEnergyPurchaseId:
					gamer.ExtraPvp += purchase.Quantity;
					return MetaPatch(new JObject(), gamer, true, "stats");
				case MasterDataBuilder.ContinuePurchaseId:
					return new JObject { ["GamerCurrentStage"] = gamer.CurrentStageJson() };
				default:
					gamer.Grant((BankConstants.ProductType)purchase.ProductType, purchase.ProductId, purchase.Quantity);
					return MetaPatch(new JObject(), gamer, true, "items", "chars");
			}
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
				throw new Refusal(ErrorConstants.EVENT_EXPIRED_ERROR_CODE, "no shop item " + id);
			}
			if (gamer.ShopItemsBoughtToday(id, Today()) + quantity > terms.DailyLimit)
			{
				throw new Refusal(ErrorConstants.EVENT_EXPIRED_ERROR_CODE, "shop item " + id + " is sold out today");
			}
			if (gamer.ItemQuantity(terms.CurrencyId) < (long)terms.Price * quantity)
			{
				throw new Refusal(ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE, "not enough of item " + terms.CurrencyId + " for shop item " + id);
			}
			gamer.Grant(BankConstants.ProductType.ITEM, terms.CurrencyId, -(long)terms.Price * quantity);
			gamer.Grant(BankConstants.ProductType.ITEM, terms.ProductId, (long)terms.Quantity * quantity);
			gamer.CountShopItemBought(id, Today(), quantity);
			return MetaPatch(new JObject
			{
				["item"] = new JObject { ["productType"] = MasterDataBuilder.ItemProductType, ["productId"] = terms.ProductId, ["quantity"] = terms.Quantity * quantity, ["extraResults"] = new JArray() }
			}, gamer, true, "items");
		}
	}
}
