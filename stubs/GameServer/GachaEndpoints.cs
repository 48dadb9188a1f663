// Stand-in for the game server and CDN: the gachas open to the gamer, and a spin that takes the
// offer's price and draws from the offer's buckets.
using System;
using System.Collections.Generic;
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
		readonly Random gachaRandom = new Random();

		void GachaEndpoints()
		{
			endpoints.Add(Route(new GachaRequest().Path), (token, gamer, body) => new JObject { ["availableGachas"] = AvailableGachas() });
			endpoints.Add(Route(new GachaSpinRequest(0).Path), GachaSpin);
		}

		JObject GachaSpin(string token, GamerState gamer, JObject body)
		{
			long offerId = body != null && body["offerId"] != null ? (long)body["offerId"] : 0;
			GachaOffer offer;
			if (!MasterDataBuilder.Tables.GachaOffer.TryGetValue(offerId, out offer) || !IsOpen(offer))
			{
				throw new Refusal(ErrorConstants.EVENT_EXPIRED_ERROR_CODE, "no open gacha offer " + offerId);
			}
			if (gamer.ItemQuantity(offer.CurrencyId) < offer.Price)
			{
				throw new Refusal(ErrorConstants.NOT_ENOUGH_FOUNDS_ERROR_CODE, "not enough of item " + offer.CurrencyId + " for offer " + offerId);
			}
			gamer.Grant(BankConstants.ProductType.ITEM, offer.CurrencyId, -offer.Price);
			var results = new JArray();
			for (int i = 0; i < offer.SpinCount; i++)
			{
				GachaBucket drawn = Draw(offer);
				gamer.Grant((BankConstants.ProductType)drawn.ProductType, drawn.ProductId, drawn.Quantity);
				results.Add(RewardResultJson(drawn));
			}
			JObject answer = MetaPatch(new JObject { ["availableGachas"] = AvailableGachas(), ["gachaResult"] = results, ["gachaExtraResult"] = new JArray() }, gamer, true, "items", "chars");
			((JObject)answer["modelUpdatedPatch"]).Merge(ModelPatch(CollectionModel(gamer)));
			return answer;
		}

		// One product of the offer's buckets, each as likely.
		GachaBucket Draw(GachaOffer offer)
		{
			var bucket = MasterDataBuilder.Tables.GachaBucket.Where(b => offer.GachaWeightIds.Contains(b.GachaBucketId)).ToList();
			return bucket[gachaRandom.Next(bucket.Count)];
		}

		// A drawn product as the client reads a reward result.
		static JObject RewardResultJson(GachaBucket drawn)
		{
			return new JObject { ["productType"] = drawn.ProductType, ["productId"] = drawn.ProductId, ["quantity"] = drawn.Quantity, ["extraResults"] = new JArray() };
		}

		static bool IsOpen(GachaOffer offer)
		{
			int now = Now();
			return offer.StartAt <= now && now < offer.EndAt;
		}

		// The cards the offer's buckets hold.
		static JArray PreviewProducts(GachaOffer offer)
		{
			return new JArray(MasterDataBuilder.Tables.GachaBucket.Where(b => offer.GachaWeightIds.Contains(b.GachaBucketId))
				.Select(b => new JObject { ["productType"] = b.ProductType, ["productId"] = b.ProductId }));
		}

		// One banner per gacha with open offers, each offer spinnable while it is open.
		static JArray AvailableGachas()
		{
			var gachas = new JArray();
			foreach (var group in MasterDataBuilder.Tables.GachaOffer.Values.Where(IsOpen).GroupBy(o => o.GachaId))
			{
				var offers = new JArray();
				foreach (GachaOffer offer in group.OrderBy(o => o.DisplayOrder))
				{
					offers.Add(new JObject
					{
						["id"] = offer.Id, ["nameLK"] = offer.NameLK, ["price"] = offer.Price, ["oldPrice"] = offer.Price,
						["spinCount"] = offer.SpinCount, ["maxBatchOfferClaim"] = offer.MaxBatchOfferClaim,
						["offerClaimLimit"] = offer.OfferClaimLimit, ["offerClaimLimitType"] = offer.OfferClaimLimitType,
						["startAt"] = offer.StartAt, ["endAt"] = offer.EndAt, ["startHour"] = offer.StartHour, ["endHour"] = offer.EndHour,
						["primary"] = offer == group.First(), ["displayOrder"] = offer.DisplayOrder, ["nextOfferId"] = offer.NextOfferId,
						["isSpinnable"] = IsOpen(offer), ["availableSpinCount"] = offer.SpinCount,
						["minRarity"] = 1, ["previewsProducts"] = PreviewProducts(offer), ["extras"] = new JArray(),
						["productType"] = 0, ["productId"] = offer.CurrencyId
					});
				}
				GachaOffer first = group.First();
				gachas.Add(new JObject
				{
					["id"] = first.GachaId, ["nameLK"] = MasterDataBuilder.Tables.GachaDetail.ContainsKey(first.GachaId) ? MasterDataBuilder.Tables.GachaDetail[first.GachaId].GachaNameLocKey : first.NameLK, ["bgImageId"] = first.GachaId, ["gachaType"] = 0,
					["startAt"] = group.Min(o => o.StartAt), ["endAt"] = group.Max(o => o.EndAt), ["displayOrder"] = first.DisplayOrder,
					["featured"] = false, ["gachaOffers"] = offers
				});
			}
			return gachas;
		}
	}
}
