// Stand-in for the game server: PvP matches between gamers who ask for the same battle type. Each
// match has a real-time channel on the PubNub stand-in, where the server sends the match's events
// (connection, game-ready, mulligan, canceled) as the game's own server would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public class PvpMatch
	{
		public string BattleId;
		public string Channel;
		public int BattleType;
		public int SeasonId;
		public bool Connected;
		public bool Canceled;
		public int Turn = -1;
		public int Skirmish;
		public GamerState Opponent;
	}

	public partial class GamerState
	{
		public PvpMatch Pvp;
		public List<GamerState> RecentOpponents = new List<GamerState>();
	}

	public partial class GameServer
	{
		public const int MaxRecentOpponents = 10;
		const int ConnectionPingMilliseconds = 100;
		const int ConnectionPingSeconds = 10;

		readonly List<GamerState> waitingForPvp = new List<GamerState>();
		int nextBattle = 1;

		void PvpEndpoints()
		{
			endpoints.Add(Route(new PvpStartRequest(0, 0, 0).Path), StartPvp);
			endpoints.Add(Route(new PvpConnectionReadyRequest().Path), PvpConnectionReady);
			endpoints.Add(Route(new PvpCancelRequest().Path), CancelPvp);
			endpoints.Add(Route(new PvpStartSkirmishRequest().Path), StartSkirmish);
			endpoints.Add(Route(new PvpOpponentListRequest().Path), (token, gamer, body) => new JObject
			{
				["members"] = new JArray(GuildMates(gamer).Select(MemberJson)),
				["recent"] = new JArray(gamer.RecentOpponents.Select(OpponentJson))
			});
		}

		IEnumerable<GamerState> GuildMates(GamerState gamer)
		{
			GuildRecord guild = GuildOf(Known(gamer));
			if (guild == null || gamer.GuildRank == BridaFen.GuildModule.Enums.GuildRank.None)
			{
				return Enumerable.Empty<GamerState>();
			}
			lock (guild)
			{
				return guild.Members.Where(m => m != gamer).ToList();
			}
		}

		// A new match on a channel of its own; the server calls on the channel until the gamer's client says it listens.
		JObject StartPvp(string token, GamerState gamer, JObject body)
		{
			Known(gamer);
			CancelWaiting(gamer);
			int battle = Interlocked.Increment(ref nextBattle);
			var match = new PvpMatch
			{
				BattleId = "pvp-" + battle,
				Channel = "pvp_" + gamer.Id + "_" + battle,
				BattleType = (int)body["battleType"],
				SeasonId = (int)body["seasonId"]
			};
			gamer.Pvp = match;
			new Thread(() =>
			{
				var until = DateTime.UtcNow.AddSeconds(ConnectionPingSeconds);
				while (!match.Connected && !match.Canceled && gamer.Pvp == match && DateTime.UtcNow < until)
				{
					Send(match.Channel, "connection", new JObject());
					Thread.Sleep(ConnectionPingMilliseconds);
				}
			}) { IsBackground = true, Name = "GameServer pvp " + match.BattleId }.Start();
			return new JObject { ["pvpBattle"] = new JObject { ["sessionId"] = match.BattleId, ["channelId"] = match.Channel, ["battleType"] = match.BattleType, ["deckId"] = (int)body["deckId"], ["seasonId"] = match.SeasonId, ["startedAt"] = Now() } };
		}

		// A listening gamer is paired with the first other gamer waiting for the same battle type, or waits.
		JObject PvpConnectionReady(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Canceled)
			{
				throw new Refusal(PvpErrors.PvpStateError, "the gamer has no match");
			}
			match.Connected = true;
			GamerState opponent;
			lock (waitingForPvp)
			{
				opponent = waitingForPvp.FirstOrDefault(w => w != gamer && w.Pvp != null && w.Pvp.BattleType == match.BattleType);
				if (opponent == null)
				{
					waitingForPvp.Add(gamer);
					return new JObject();
				}
				waitingForPvp.Remove(opponent);
			}
			match.Opponent = opponent;
			opponent.Pvp.Opponent = gamer;
			Meet(gamer, opponent);
			Meet(opponent, gamer);
			// The game is ready once this answer is out, as the server matches after it answers.
			Later(() =>
			{
				match.Turn = opponent.Pvp.Turn = 0;
				Send(match.Channel, "game-ready", SessionJson(gamer));
				Send(opponent.Pvp.Channel, "game-ready", SessionJson(opponent));
			});
			return new JObject();
		}

		JObject CancelPvp(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Opponent != null)
			{
				throw new Refusal(PvpErrors.PvpStateError, "no match waiting to cancel");
			}
			CancelWaiting(gamer);
			Later(() => Send(match.Channel, "canceled", new JObject()));
			return new JObject();
		}

		// Each skirmish starts with the mulligan, on the next turn.
		JObject StartSkirmish(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Opponent == null)
			{
				throw new Refusal(PvpErrors.PvpStateError, "the gamer has no opponent");
			}
			match.Skirmish++;
			match.Turn++;
			Later(() => Send(match.Channel, "mulligan", SessionJson(gamer)));
			return new JObject();
		}

		void CancelWaiting(GamerState gamer)
		{
			lock (waitingForPvp)
			{
				waitingForPvp.Remove(gamer);
			}
			if (gamer.Pvp != null && gamer.Pvp.Opponent == null)
			{
				gamer.Pvp.Canceled = true;
			}
		}

		static void Meet(GamerState gamer, GamerState opponent)
		{
			lock (gamer.RecentOpponents)
			{
				gamer.RecentOpponents.Remove(opponent);
				gamer.RecentOpponents.Insert(0, opponent);
				if (gamer.RecentOpponents.Count > MaxRecentOpponents)
				{
					gamer.RecentOpponents.RemoveAt(MaxRecentOpponents);
				}
			}
		}

		JObject SessionJson(GamerState gamer)
		{
			PvpMatch match = gamer.Pvp;
			return new JObject
			{
				["_id"] = match.BattleId,
				["round"] = match.Skirmish,
				["team"] = new JObject(),
				["pvp"] = new JObject
				{
					["turn"] = match.Turn,
					["battleType"] = match.BattleType,
					["seasonId"] = match.SeasonId,
					["skirmish"] = match.Skirmish,
					["tierId"] = 0,
					["suddenDeath"] = 0,
					["channels"] = new JObject
					{
						[gamer.Id.ToString()] = ChannelJson(gamer),
						[match.Opponent.Id.ToString()] = ChannelJson(match.Opponent)
					}
				}
			};
		}

		JObject ChannelJson(GamerState gamer)
		{
			GuildRecord guild = GuildOf(gamer);
			return new JObject
			{
				["channelId"] = gamer.Pvp.Channel,
				["gamerId"] = gamer.Id,
				["botId"] = 0,
				["stats"] = new JObject
				{
					["nickname"] = gamer.Nickname,
					["streak"] = 0,
					["point"] = 0,
					["leaderCharId"] = gamer.Deck.Count > 0 ? gamer.Deck[0] : 0,
					["guildName"] = guild == null ? string.Empty : guild.Name,
					["guildIcon"] = guild == null ? 0 : guild.IconId
				}
			};
		}

		static JObject OpponentJson(GamerState gamer)
		{
			return new JObject { ["id"] = gamer.Id, ["name"] = gamer.Nickname, ["cardId"] = gamer.Deck.Count > 0 ? gamer.Deck[0] : 0, ["pvpTier"] = 0, ["lastLoginAt"] = gamer.LastLoginAt };
		}

		static void Later(Action action)
		{
			new Thread(() =>
			{
				Thread.Sleep(ConnectionPingMilliseconds);
				action();
			}) { IsBackground = true }.Start();
		}

		// The match's events go out on the stand-in's PubNub broker under the game's subscribe key.
		void Send(string channel, string pvpEvent, JObject result)
		{
			pubnub.Publish(AppConfig.PubnubSubscribeKey, channel, new JObject { ["event"] = pvpEvent, ["result"] = result }.ToString(Formatting.None));
		}
	}
}
