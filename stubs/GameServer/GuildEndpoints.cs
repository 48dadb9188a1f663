// Stand-in for the game server: the guilds (create, edit, browse, join, leave, kick, ranks, requests)
// and the guild war between the gamer's guild and another guild, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.GuildModule;
using BridaFen.GuildModule.Constants;
using BridaFen.GuildModule.Enums;
using BridaFen.Pulse.Domain.GuildWarModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public partial class GamerState
	{
		public long GuildId;
		public GuildRank GuildRank;
		public long GuildJoinedAt = -1;
		public int LastLoginAt;
		public int GuildWarPoints;

		// The card that leads the gamer's deck, which others see.
		public long LeaderCard
		{
			get { return Deck.Count > 0 ? Deck[0] : 0; }
		}
	}

	public class GuildRecord
	{
		public long Id;
		public string Name;
		public string Introduction;
		public string Announcement;
		public long IconId;
		public bool Locked;
		public int CreatedAt;
		public JObject Permissions;
		public List<GamerState> Members = new List<GamerState>();
		public List<GamerState> Requests = new List<GamerState>();
	}

	public partial class GameServer
	{
		public const int MaxGuildMembers = 30;
		public const int RecommendedGuildCount = 10;

		readonly List<GuildRecord> guilds = new List<GuildRecord>();
		readonly Dictionary<long, GamerState> gamersById = new Dictionary<long, GamerState>();
		long nextGuildId = 1;

		void GuildEndpoints()
		{
			endpoints.Add(Route(new RefreshGuildRequest().Path), (token, gamer, body) => GuildAnswer(Known(gamer)));
			endpoints.Add(Route(new CreateGuildRequest(null, null, null, 0, false, null).Path), CreateGuild);
			endpoints.Add(Route(new EditGuildRequest(null, null, 0, false, null).Path), EditGuild);
			endpoints.Add(Route(new RecommendGuildRequest().Path), (token, gamer, body) => new JObject { ["guilds"] = new JArray(OpenGuilds(Known(gamer)).Take(RecommendedGuildCount).Select(GuildJson)) });
			endpoints.Add(Route(new SearchGuildRequest(null).Path), (token, gamer, body) => new JObject { ["guilds"] = new JArray(GuildsNamed(body == null ? null : (string)body["name"]).Select(GuildJson)) });
			endpoints.Add(Route(new DetailGuildRequest(0).Path), GuildDetail);
			endpoints.Add(Route(new JoinGuildRequest(0).Path), JoinGuild);
			endpoints.Add(Route(new LeaveGuildRequest().Path), LeaveGuild);
			endpoints.Add(Route(new KickGuildRequest(0).Path), KickMember);
			endpoints.Add(Route(new ChangeRankGuildRequest(0, 0).Path), ChangeRank);
			endpoints.Add(Route(new ProcessGuildRequest(0, false).Path), ProcessRequest);
			endpoints.Add(Route(new GuildWarDetailRequest(0).Path), GuildWarDetail);
		}

		public const long GuildWarEventId = 7001;
		public const int WarBattleEnergyCost = 1;
		// The guild war ends a week after the server's start.
		static readonly int GuildWarEnd = Now() + 7 * 86400;

		// The events running, as the login answers them, started: the guild war, and the special dungeon of the
		// event world, which runs to the master data's end.
		static JObject EventStatusJson()
		{
			JObject war = EventJson(GuildWarEventId, "Guild War", "GW", GuildWarEnd, new JObject
			{
				["eventId"] = GuildWarEventId,
				["winEpMult"] = 1.5,
				["winWarRewardStructureId"] = MasterDataBuilder.GuildWarRewardStructureId,
				["loseEpMult"] = 1.0,
				["loseWarRewardStructureId"] = MasterDataBuilder.GuildWarRewardStructureId,
				["battleEnergyCost"] = WarBattleEnergyCost,
				["minGuildSize"] = 1,
				["minActiveMembers"] = 1,
				["minGuildPlays"] = 0,
				// The bonus bar's goal, the top prize tier's EP, and its bonus (not granted here); the timer warns on the last day.
				["epThreshold"] = 1000,
				["epThresholdBonus"] = 100,
				["warningCountdownTimer"] = 86400
			});
			JObject special = EventJson(MasterDataBuilder.SpecialDungeonEventId, "Trial Arena", "SD", MasterDataBuilder.EndTime, new JObject { ["eventId"] = MasterDataBuilder.SpecialDungeonEventId, ["worldId"] = MasterDataBuilder.EventWorldId });
			return new JObject { ["events"] = new JArray(war, special) };
		}

		static JObject EventJson(long id, string name, string type, int endAt, JObject contents)
		{
			return new JObject
			{
				["id"] = id,
				["analyticId"] = id,
				["name"] = name,
				["description"] = string.Empty,
				["type"] = type,
				["active"] = true,
				["mainEvent"] = false,
				["enableEP"] = type == "GW",
				["enableLB"] = false,
				["days"] = new JArray(),
				["preStartAt"] = MasterDataBuilder.StartTime - 3600,
				["startAt"] = MasterDataBuilder.StartTime,
				["endAt"] = endAt,
				["finalizeAt"] = endAt,
				["destroyAt"] = endAt + 86400,
				["contents"] = contents
			};
		}

		// The war of the event the gamer asks about.
		JObject GuildWarDetail(string token, GamerState gamer, JObject body)
		{
			long eventId = body == null || body["eventId"] == null ? 0 : (long)body["eventId"];
			if (eventId != GuildWarEventId)
			{
				throw new Refusal(GuildErrors.GuildDoesNotExist, "no guild war event " + eventId);
			}
			return new JObject { ["war"] = GuildWarJson(Known(gamer)) };
		}

		// Every gamer a guild endpoint has seen, by id, so guilds can list their members.
		GamerState Known(GamerState gamer)
		{
			lock (gamersById)
			{
				gamersById[gamer.Id] = gamer;
			}
			gamer.LastLoginAt = Now();
			return gamer;
		}

		GuildRecord GuildOf(GamerState gamer)
		{
			lock (guilds)
			{
				return gamer.GuildId == 0 ? null : guilds.FirstOrDefault(g => g.Id == gamer.GuildId);
			}
		}

		IEnumerable<GuildRecord> OpenGuilds(GamerState gamer)
		{
			lock (guilds)
			{
				return guilds.Where(g => g.Id != gamer.GuildId && g.Members.Count < MaxGuildMembers).OrderByDescending(g => g.Members.Count).ToList();
			}
		}

		// The guilds whose name holds the text, in any case.
		IEnumerable<GuildRecord> GuildsNamed(string name)
		{
			lock (guilds)
			{
				return string.IsNullOrWhiteSpace(name) ? new List<GuildRecord>() : guilds.Where(g => g.Name.IndexOf(name.Trim(), StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(g => g.Name).ToList();
			}
		}

		JObject GuildDetail(string token, GamerState gamer, JObject body)
		{
			long id = body == null || body["id"] == null ? 0 : (long)body["id"];
			GuildRecord guild;
			lock (guilds)
			{
				guild = guilds.FirstOrDefault(g => g.Id == id);
			}
			if (guild == null)
			{
				throw new Refusal(GuildErrors.GuildDoesNotExist, "no guild " + id);
			}
			// The members hold the pending requesters too, without a rank: the leader's list shows them to process.
			lock (guild)
			{
				return new JObject { ["guild"] = GuildJson(guild), ["members"] = new JArray(guild.Members.Concat(guild.Requests).Select(MemberJson)) };
			}
		}

		JObject CreateGuild(string token, GamerState gamer, JObject body)
		{
			Known(gamer);
			if (gamer.GuildRank != GuildRank.None)
			{
				throw new Refusal(GuildErrors.GamerAlreadyInGuild, "the gamer is in a guild already");
			}
			string name = (string)body["name"];
			GuildRecord guild;
			lock (guilds)
			{
				if (string.IsNullOrWhiteSpace(name))
				{
					throw new Refusal(GuildErrors.InvalidFormat, "a guild needs a name");
				}
				if (guilds.Any(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
				{
					throw new Refusal(GuildErrors.GuildAlreadyExists, "a guild named " + name + " exists already");
				}
				guild = new GuildRecord { Id = nextGuildId++, Name = name, CreatedAt = Now() };
				guilds.Add(guild);
			}
			ApplyEdit(guild, body);
			Enter(guild, gamer, GuildRank.Leader);
			return GuildAnswer(gamer);
		}

		JObject EditGuild(string token, GamerState gamer, JObject body)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			if (guild == null || gamer.GuildRank != GuildRank.Leader && gamer.GuildRank != GuildRank.Officer)
			{
				throw new Refusal(GuildErrors.GuildActionNotAllowed, "only the leader or an officer edits the guild");
			}
			ApplyEdit(guild, body);
			return GuildAnswer(gamer);
		}

		static void ApplyEdit(GuildRecord guild, JObject body)
		{
			guild.Introduction = (string)body["introduction"] ?? string.Empty;
			guild.Announcement = (string)body["announcement"] ?? string.Empty;
			guild.IconId = (long?)body["iconId"] ?? 0;
			guild.Locked = (bool?)body["locked"] ?? false;
			guild.Permissions = body["permissions"] as JObject;
		}

		// An open guild takes the gamer in as a member; a locked one holds the request for its leader or officers.
		JObject JoinGuild(string token, GamerState gamer, JObject body)
		{
			Known(gamer);
			long id = (long)body["id"];
			GuildRecord guild;
			lock (guilds)
			{
				guild = guilds.FirstOrDefault(g => g.Id == id);
			}
			if (guild == null)
			{
				throw new Refusal(GuildErrors.GuildDoesNotExist, "no guild " + id);
			}
			if (gamer.GuildRank != GuildRank.None)
			{
				throw new Refusal(GuildErrors.GamerAlreadyInGuild, "the gamer is in a guild already");
			}
			lock (guild)
			{
				if (guild.Members.Count >= MaxGuildMembers)
				{
					throw new Refusal(GuildErrors.GuildFull, "the guild is full");
				}
				if (guild.Locked)
				{
					if (!guild.Requests.Contains(gamer))
					{
						guild.Requests.Add(gamer);
					}
					gamer.GuildId = guild.Id;
					return new JObject { ["guild"] = GuildJson(guild), ["self"] = MemberJson(gamer) };
				}
			}
			Enter(guild, gamer, GuildRank.Member);
			return GuildAnswer(gamer);
		}

		JObject LeaveGuild(string token, GamerState gamer, JObject body)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			if (guild == null)
			{
				throw new Refusal(GuildErrors.GamerHasNoGuild, "the gamer has no guild");
			}
			Remove(guild, gamer);
			return GuildAnswer(gamer);
		}

		JObject KickMember(string token, GamerState gamer, JObject body)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			GamerState member = guild == null ? null : guild.Members.FirstOrDefault(m => m.Id == (long)body["id"]);
			if (member == null || !gamer.GuildRank.CanKick(member.GuildRank, new[] { GuildRank.Captain }))
			{
				throw new Refusal(GuildErrors.GuildActionNotAllowed, "the gamer may not kick that member");
			}
			Remove(guild, member);
			return GuildAnswer(gamer, member);
		}

		JObject ChangeRank(string token, GamerState gamer, JObject body)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			GamerState member = guild == null ? null : guild.Members.FirstOrDefault(m => m.Id == (long)body["id"]);
			var rank = (GuildRank)(int)body["rank"];
			if (member == null || rank == GuildRank.None || gamer.GuildRank == GuildRank.None || gamer.GuildRank >= member.GuildRank || gamer.GuildRank > rank)
			{
				throw new Refusal(GuildErrors.GuildActionNotAllowed, "the gamer may not give that rank");
			}
			// Handing over the lead makes the old leader an officer.
			if (rank == GuildRank.Leader)
			{
				gamer.GuildRank = GuildRank.Officer;
			}
			member.GuildRank = rank;
			return GuildAnswer(gamer, member);
		}

		// The leader or an officer accepts or turns down a request to join (the id is the requester's).
		JObject ProcessRequest(string token, GamerState gamer, JObject body)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			long id = (long)body["id"];
			GamerState requester = guild == null ? null : guild.Requests.FirstOrDefault(r => r.Id == id);
			if (requester == null || gamer.GuildRank != GuildRank.Leader && gamer.GuildRank != GuildRank.Officer)
			{
				throw new Refusal(GuildErrors.GuildActionNotAllowed, "no request of " + id + " to process");
			}
			lock (guild)
			{
				guild.Requests.Remove(requester);
			}
			if ((bool)body["accept"] && requester.GuildId == guild.Id)
			{
				Enter(guild, requester, GuildRank.Member);
			}
			else if (requester.GuildId == guild.Id)
			{
				requester.GuildId = 0;
			}
			return GuildAnswer(gamer, requester);
		}

		void Enter(GuildRecord guild, GamerState gamer, GuildRank rank)
		{
			lock (guild)
			{
				guild.Requests.Remove(gamer);
				guild.Members.Add(gamer);
			}
			gamer.GuildId = guild.Id;
			gamer.GuildRank = rank;
			gamer.GuildJoinedAt = Now();
		}

		// A leader who leaves hands the lead to the longest-standing member; the last one out closes the guild.
		void Remove(GuildRecord guild, GamerState gamer)
		{
			lock (guild)
			{
				guild.Members.Remove(gamer);
				if (gamer.GuildRank == GuildRank.Leader && guild.Members.Count > 0)
				{
					guild.Members.OrderBy(m => m.GuildRank).ThenBy(m => m.GuildJoinedAt).First().GuildRank = GuildRank.Leader;
				}
			}
			if (guild.Members.Count == 0)
			{
				lock (guilds)
				{
					guilds.Remove(guild);
				}
			}
			gamer.GuildId = 0;
			gamer.GuildRank = GuildRank.None;
			gamer.GuildJoinedAt = -1;
			gamer.GuildWarPoints = 0;
		}

		// The chat channel of the gamer's guild, by guild id, as the login's GamerChat holds it; none out of a guild.
		static JObject GuildChatJson(GamerState gamer)
		{
			return gamer.GuildRank == GuildRank.None ? new JObject() : new JObject { [gamer.GuildId.ToString()] = new JObject { ["url"] = "guild_" + gamer.GuildId } };
		}

		// The guild's answer, with the gamer's guild chat brought up to date (the chat reconnects on a guild change).
		JObject GuildAnswer(GamerState gamer, GamerState changed = null)
		{
			GuildRecord guild = GuildOf(gamer);
			var answer = new JObject { ["self"] = MemberJson(gamer), ["modelUpdatedPatch"] = ModelPatch(Tuple.Create("GamerChat", gamer.Id, new[] { Replace("/guild", GuildChatJson(gamer)) })) };
			if (guild != null && gamer.GuildRank != GuildRank.None)
			{
				answer["guild"] = GuildJson(guild);
				answer["members"] = new JArray(guild.Members.Select(MemberJson));
			}
			if (changed != null)
			{
				answer["changed"] = MemberJson(changed);
			}
			return answer;
		}

		JObject GuildJson(GuildRecord guild)
		{
			return new JObject
			{
				["id"] = guild.Id,
				["name"] = guild.Name,
				["introduction"] = guild.Introduction,
				["announcement"] = guild.Announcement,
				["iconId"] = guild.IconId,
				["locked"] = guild.Locked,
				["memberCount"] = guild.Members.Count,
				["maxMemberCount"] = MaxGuildMembers,
				["createdAt"] = guild.CreatedAt,
				["permissions"] = guild.Permissions,
				["totalStrength"] = guild.Members.Sum(m => Strength(m))
			};
		}

		JObject MemberJson(GamerState gamer)
		{
			return new JObject
			{
				["id"] = gamer.Id,
				["name"] = gamer.Nickname,
				["rank"] = (int)gamer.GuildRank,
				["joinedAt"] = gamer.GuildJoinedAt,
				["lastLoginAt"] = gamer.LastLoginAt,
				["cardId"] = gamer.LeaderCard,
				["pvpTier"] = MasterDataBuilder.PvpTierFor(gamer.PvpPoints),
				["maxStrength"] = Strength(gamer),
				["energy"] = gamer.BattleEnergy(Now()),
				["maxEnergy"] = gamer.MaxBattleEnergy,
				["points"] = gamer.GuildWarPoints
			};
		}

		// A gamer's strength: the total stats of the deck's cards at their levels, as a battle fields them.
		float Strength(GamerState gamer)
		{
			return DeckSide(gamer.Deck, gamer, 1).Units.Values.Sum(u => u.MaxHp + u.Atk + u.Def + u.Speed + u.MagAtk + u.MagDef);
		}

		// The war of the gamer's guild against the other guild nearest to it in members.
		JObject GuildWarJson(GamerState gamer)
		{
			GuildRecord guild = GuildOf(gamer);
			GuildWarConstants.GuildWarState state;
			GuildRecord opponent = null;
			if (guild == null || gamer.GuildRank == GuildRank.None)
			{
				state = GuildWarConstants.GuildWarState.NO_GUILD;
			}
			else
			{
				lock (guilds)
				{
					opponent = guilds.Where(g => g != guild).OrderBy(g => Math.Abs(g.Members.Count - guild.Members.Count)).ThenBy(g => g.Id).FirstOrDefault();
				}
				state = opponent == null ? GuildWarConstants.GuildWarState.MATCH_NOT_FOUND : GuildWarConstants.GuildWarState.READY;
			}
			var war = new JObject { ["id"] = opponent == null ? string.Empty : GuildWarEventId + "-" + Math.Min(guild.Id, opponent.Id) + "-" + Math.Max(guild.Id, opponent.Id), ["state"] = new JObject { ["code"] = (int)state }, ["winnerId"] = 0, ["epBonusClaimedBy"] = 0, ["epLoserPoints"] = 0 };
			if (opponent != null)
			{
				war["guilds"] = new JArray(WarGuildJson(guild), WarGuildJson(opponent));
			}
			return war;
		}

		JObject WarGuildJson(GuildRecord guild)
		{
			JObject json = GuildJson(guild);
			json["points"] = guild.Members.Sum(m => m.GuildWarPoints);
			json["members"] = new JArray(guild.Members.Select(MemberJson));
			return json;
		}
	}
}
