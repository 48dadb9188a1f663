// Stand-in for the game server and CDN: the gacha tables, a banner in the premium group with the
// starter offer and an epic offer, the buckets their spins draw from and the epic cards only they give.
using System.Collections.Generic;
using System.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		public const int CharacterProductType = 1;
		public const long HighRarity = 4;
		// The group of the gacha list's premium banners.
		public const int PremiumGachaGroup = 3;

		static void GachaData(MasterData data, Dictionary<string, LocalizeText> texts)
		{
			data.GachaGroup = new Dictionary<long, GachaGroup> { { PremiumGachaGroup, new GachaGroup(PremiumGachaGroup) { NameLK = Text(texts, "loc_gacha_group_3", "Premium Summons"), Type = "premium" } } };
			data.GachaDetail = new Dictionary<long, GachaDetail>
			{
				{ 1, new GachaDetail(1, PremiumGachaGroup, 1) { GachaNameLocKey = Text(texts, "loc_gacha_1", "Frontier Summon"), ShortDescLK = Text(texts, "loc_gacha_1_short", "Summon heroes of the Frontier."), LongDescLK = Text(texts, "loc_gacha_1_long", "Every summon gives one hero.") } }
			};
			// The starter offer draws one of every character; the epic offer one of the epic cards.
			data.GachaBucket = data.Character.Keys.Select(id => new GachaBucket(1, CharacterProductType, id, 1)).ToList();
			foreach (var epic in new[] { new { Id = 1101L, Name = "Mirelle" }, new { Id = 1102L, Name = "Noxan" } })
			{
				int b = 200 + (int)(epic.Id - 1100) * 5;
				long skillId = epic.Id + 1000;
				data.ActiveSkill[skillId] = new ActiveSkill(skillId, epic.Name + " Storm", Text(texts, "loc_skill_" + skillId, epic.Name + " Storm"), "Deals damage to every enemy.", Text(texts, "loc_skill_desc_" + skillId, "Deals damage to every enemy."), 4, 0, 0, 0, new List<string>());
				data.Character[epic.Id] = CharacterRow(epic.Id, (int)epic.Id, epic.Name, Text(texts, "loc_char_" + epic.Id, epic.Name), 0, HighRarity, 1, 2, skillId, b, 20, 40, 400);
				data.GachaBucket.Add(new GachaBucket(2, CharacterProductType, epic.Id, 1));
			}
			data.GachaOffer[2] = new GachaOffer(2, new List<long> { 2 }, "Epic Summon", Text(texts, "loc_gacha_offer_2", "Epic Summon"), 1, 0, (int)GemItemId, 30, 1, 1, 0, 0, 0, 2, 1, StartTime, EndTime, EndTime, 0, 24, 0);
			data.GachaOfferDetail = data.GachaOffer.Values.ToDictionary(o => o.Id, o => new GachaOfferDetail(o.Id)
			{
				OfferButtonHeaderLK = o.NameLK,
				InfoLineLK = Text(texts, "loc_gacha_offer_" + o.Id + "_info", o.Id == 2 ? "An epic hero" : "Any hero"),
				BgAssetType = 0
			});
		}
	}
}
