// Stand-in for the game server and CDN: the master data it serves, a small MasterData made from the
// game's own Thrift classes (what the start chain and the home screen read), written compact.
using System.Collections.Generic;
using System.Linq;
using Thrift.Protocol;
using Thrift.Transport;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public static partial class MasterDataBuilder
	{
		static int version;

		// The version the pre-login names: it changes with the tables, so a game's kept download of
		// other tables is not reused.
		public static int Version
		{
			get
			{
				if (version == 0)
					Build();
				return version;
			}
		}
		public const int AssetVersion = 1;
		public const long GoldItemId = 1;
		public const long GemItemId = 2;
		public const long FirstStageId = 101;
		public const int StartTime = 1767225600;
		public const int EndTime = 2082758400;

		// The tables as served, that the endpoints answer from.
		public static MasterData Tables { get; private set; }

		static readonly string[] CharacterNames =
		{
			"Ayla", "Borin", "Cassia", "Dorian", "Elke", "Fenn", "Galen", "Hesper", "Ilva", "Joren", "Kestra", "Lucan"
		};

		public static IEnumerable<long> StarterCharacterIds
		{
			get { return Enumerable.Range(1, 5).Select(i => CharacterId(i)); }
		}

		static long CharacterId(int index)
		{
			return 1000 + index;
		}

		public static byte[] Build()
		{
			var texts = new Dictionary<string, LocalizeText>();
			var data = new MasterData();

			data.KeyValue = new List<KeyValue>
			{
				new KeyValue { Key = "asset_version", Value = AssetVersion.ToString() },
				new KeyValue { Key = "max_chars", Value = "100" },
				new KeyValue { Key = "max_chars_extra_slots", Value = "50" },
				new KeyValue { Key = "max_gear", Value = "100" },
				new KeyValue { Key = "max_gear_extra_slots", Value = "50" },
				new KeyValue { Key = "max_souls", Value = "100" },
				new KeyValue { Key = "max_souls_extra_slots", Value = "50" },
				new KeyValue { Key = "max_cardback", Value = "20" },
				new KeyValue { Key = "max_cardback_extra_slots", Value = "10" },
				new KeyValue { Key = "inventory_max_item_sell", Value = "99" },
				new KeyValue { Key = "max_initial_download_asset_chunk", Value = "4" },
				new KeyValue { Key = "filter_chat_profanity", Value = "true" },
				new KeyValue { Key = "android_appstore_url", Value = "market://details?id=" + AppConfig.BundleId }
			};

			data.Currency = new Dictionary<long, Currency>
			{
				{ GoldItemId, new Currency(GoldItemId) { Name = "Gold", NameLK = Text(texts, "loc_currency_gold", "Gold"), Desc = "Gold", DescLK = Text(texts, "loc_currency_gold_desc", "Spent on training and shops.") } },
				{ GemItemId, new Currency(GemItemId) { Name = "Gems", NameLK = Text(texts, "loc_currency_gems", "Gems"), Desc = "Gems", DescLK = Text(texts, "loc_currency_gems_desc", "Spent on summons.") } }
			};

			// The currencies as items, which rewards of an item product name.
			data.Item = new Dictionary<long, Item>
			{
				{ GoldItemId, new Item(GoldItemId, 0) { Name = "Gold", NameLK = "loc_currency_gold", Desc = "Gold", DescLK = "loc_currency_gold_desc", IconString = "icon_gold" } },
				{ GemItemId, new Item(GemItemId, 0) { Name = "Gems", NameLK = "loc_currency_gems", Desc = "Gems", DescLK = "loc_currency_gems_desc", IconString = "icon_gems",
					InfoHeaderLK = Text(texts, "loc_currency_gems_info_header", "Gems"), InfoTitleLK = Text(texts, "loc_currency_gems_info_title", "Not enough gems"), InfoBodyLK = Text(texts, "loc_currency_gems_info_body", "Gems are spent on summons. Gifts and the daily reward give more.") } }
			};

			data.World = new Dictionary<long, World>
			{
				{ 1, new World(1, 0) { Name = "World 1", NameLK = Text(texts, "loc_world_1", "The Frontier"), UnlockedBy = new List<long>(), DefaultRegions = new List<long> { 11 } } }
			};
			data.Region = new Dictionary<long, Region>
			{
				{ 11, new Region(11, 1, 0, 0, 0) { Name = "Region 1", NameLK = Text(texts, "loc_region_11", "Border Hills"), UnlockedBy = new List<long>(), DefaultStages = new List<long> { FirstStageId } } }
			};
			data.Stage = new Dictionary<long, Stage>();
			for (int i = 0; i < 3; i++)
			{
				long id = FirstStageId + i;
				data.Stage[id] = new Stage(id, 1, 11, i + 1, i == 2 ? 1 : 0, true, i == 2)
				{
					Name = "Stage " + (i + 1),
					NameLK = Text(texts, "loc_stage_" + id, "Stage " + (i + 1)),
					UnlockedBy = i == 0 ? new List<long>() : new List<long> { id - 1 }
				};
			}

			data.Rarity = new Dictionary<long, Rarity>
			{
				{ 1, new Rarity(1, "Common", 20, 30, 2, 5) },
				{ 2, new Rarity(2, "Rare", 30, 40, 3, 5) },
				{ 3, new Rarity(3, "Epic", 40, 50, 4, 5) },
				{ 4, new Rarity(4, "Legend", 50, 60, 5, 5) }
			};
			data.CharacterLevel = Enumerable.Range(1, 50).Select(level => new CharacterLevel(level, (level - 1) * (level - 1) * 100)).ToList();
			data.ActiveSkill = new Dictionary<long, ActiveSkill>();
			data.Character = new Dictionary<long, Character>();
			for (int i = 1; i <= CharacterNames.Length; i++)
			{
				long id = CharacterId(i);
				long skillId = 2000 + i;
				string name = CharacterNames[i - 1];
				data.ActiveSkill[skillId] = new ActiveSkill(skillId, name + " Strike", Text(texts, "loc_skill_" + skillId, name + " Strike"), "Deals damage to one enemy.", Text(texts, "loc_skill_desc_" + skillId, "Deals damage to one enemy."), 3, 0, 0, 0, new List<string>());
				int rarity = 1 + (i - 1) % 3;
				int b = 100 + i * 5;
				// Affinities take turns: fire, water, earth, neutral.
				data.Character[id] = CharacterRow(id, i, name, Text(texts, "loc_char_" + id, name), 0, rarity, i % 4, 1 + (i - 1) % 4, skillId, b, 10 + i, 30 + i, 100 * rarity);
			}

			data.GachaOffer = new Dictionary<long, GachaOffer>
			{
				{ 1, new GachaOffer(1, new List<long> { 1 }, "Starter Summon", Text(texts, "loc_gacha_offer_1", "Starter Summon"), 1, 0, (int)GemItemId, 5, 1, 1, 0, 0, 0, 1, 1, StartTime, EndTime, EndTime, 0, 24, 0) }
			};
			data.ItemShop = new Dictionary<long, ItemShop>
			{
				{ 1, new ItemShop(1, Text(texts, "loc_shop_item_1", "Energy Refill")) }
			};
			data.News = new Dictionary<long, News>
			{
				{ 1, new News(1, "Welcome", Text(texts, "loc_news_1", "Welcome to the Frontier"), StartTime, EndTime) }
			};
			data.PulseChatChannel = new List<PulseChatChannel>
			{
				new PulseChatChannel(1) { Name = "Global", NameLK = Text(texts, "loc_chat_channel_1", "Global"), PubnubChannelName = "global_1" },
				new PulseChatChannel(2) { Name = "Help", NameLK = Text(texts, "loc_chat_channel_2", "Help"), PubnubChannelName = "help_1" }
			};

			Text(texts, "loc_local_notification_title", "Energy is full");
			// Each area's tables stand in a file of their own, added by a method named <Area>Data.
			foreach (var method in typeof(MasterDataBuilder).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Where(m => m.Name.EndsWith("Data") && m.GetParameters().Length == 2))
			{
				method.Invoke(null, new object[] { data, texts });
			}
			data.LocalizeText = texts;
			Tables = data;

			var buffer = new TMemoryBuffer();
			data.Write(new TCompactProtocol(buffer));
			byte[] built = buffer.GetBuffer();
			version = 1 + (System.BitConverter.ToInt32(System.Security.Cryptography.SHA256.HashData(built), 0) & 0xFFFFFF);
			return built;
		}

		// A character row, its stats grown from a base: hp from five to fifteen times it, the others from once to three times,
		// speed between its least and its most; skill counter 3, friendliness (0 to 1, as the client reads it) from 0 by 1 a capture.
		static Character CharacterRow(long id, int familyId, string name, string nameLK, long evolvesInto, long rarity, int affinity, int cardClass, long skillId, int b, int minSpeed, int maxSpeed, int dismissGold)
		{
			return new Character(id, familyId, name, nameLK, 0, evolvesInto, 0, 0, 3, rarity, 1, 0, affinity, cardClass, 0, skillId,
				b * 5, b * 15, b, b * 3, b, b * 3, b, b * 3, b, b * 3, minSpeed, maxSpeed, 5, 15, dismissGold, 0.0, 1.0, 1.0, 0.1);
		}

		static string Text(Dictionary<string, LocalizeText> texts, string key, string english)
		{
			texts[key] = new LocalizeText(key, english, english, english, english, english, english);
			return key;
		}
	}
}
