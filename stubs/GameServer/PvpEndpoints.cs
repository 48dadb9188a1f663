// Stand-in for the game server: PvP matches between gamers who ask for the same battle type (a direct
// challenge: the gamer named by its tag), or against the server's own opponent when no one comes. Each
// match has a real-time channel on the PubNub stand-in, where the server sends the match's events
// (connection, game-ready, mulligan, mulliganed, round-ready, action, round-result, end-game, canceled)
// as the game's own server would; the battle is fought as the solo battle is.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.PvpModule.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ThriftMasterData;

namespace Pulse.GameServer
{
	public class PvpMatch
	{
		public string BattleId;
		public string Channel;
		public int BattleType;
		public int SeasonId;
		public string MatchOption;
		public int DeckId;
		public bool Connected;
		public bool Canceled;
		public GamerState Opponent;
		public PvpGame Game;
		public SoloBattleSide Side;
		public bool Mulliganed;
		public bool Ready;
		// The picks of the round that the gamer, with no card left, passed.
		public int Passed;
	}

	// A match between two sides, both gamers or a gamer and the server's opponent, fought as the solo battle is.
	public class PvpGame
	{
		public SoloBattle Battle;
		public int Turn = -1;
		public int Skirmish;
		public long BotId;
		public readonly List<PvpMatch> Matches = new List<PvpMatch>();
	}

	public partial class GamerState
	{
		public PvpMatch Pvp;
		public List<GamerState> RecentOpponents = new List<GamerState>();
		public int PvpPoints;
		public int PvpMatches;
		public int PvpWins;
		public int PvpWinStreak;
		public int PvpLoseStreak;
		// The season the gamer's points and matches count for.
		public long PvpSeason = MasterDataBuilder.PvpSeasonAt((int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());

		public JObject PvpSeasonJson()
		{
			return new JObject
			{
				[PvpSeason.ToString()] = new JObject
				{
					["stat"] = (int)PvpConstants.PvpSeasonStat.OPEN,
					["point"] = PvpPoints,
					["streak"] = new JObject { ["win"] = PvpWinStreak, ["lose"] = PvpLoseStreak, ["live"] = PvpWinStreak },
					["total"] = new JObject { ["match"] = PvpMatches, ["win"] = PvpWins }
				}
			};
		}

		public JObject PvpJson()
		{
			return new JObject { ["match"] = PvpMatches, ["win"] = PvpWins, ["tier"] = MasterDataBuilder.PvpTierFor(PvpPoints), ["deckId"] = 1 };
		}
	}

	public partial class GameServer
	{
		public const int MaxRecentOpponents = 10;
		public const long PvpBotId = 900000001;
		public const int PvpBotWaitSeconds = 3;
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
			endpoints.Add(Route(new PvpMulliganRequest(null).Path), PvpMulligan);
			endpoints.Add(Route(new PvpRoundReadyRequest(0).Path), PvpRoundReady);
			endpoints.Add(Route(new PvpSelectCardRequest(0, null, null).Path), PvpSelectCard);
			endpoints.Add(Route(new PvpForfeitRequest().Path), PvpForfeit);
			endpoints.Add(Route(new PvpEmotionRequest(0).Path), PvpEmotion);
			// The refresh ends the gamer's season once it is over, and brings the gamer's PvP state and gold up to
			// date in the game's Gamer model.
			endpoints.Add(Route(new PvpRefreshRequest().Path), (token, gamer, body) => new JObject
			{
				["seasonResult"] = EndPvpSeason(gamer),
				["modelUpdatedPatch"] = GamerModelPatch(gamer, Replace("/pvpSeason", gamer.PvpSeasonJson()), Replace("/pvp", gamer.PvpJson()), GoldOp(gamer))
			});
			endpoints.Add(Route(new PvpOpponentValidateRequest(string.Empty).Path), ValidateOpponent);
			endpoints.Add(Route(new PvpOpponentListRequest().Path), (token, gamer, body) => new JObject
			{
				["members"] = new JArray(GuildMates(gamer).Select(MemberJson)),
				["recent"] = new JArray(gamer.RecentOpponents.Select(OpponentJson))
			});
		}

		// A season over: its result (the tier reached, the points, the next season's starting points and, with
		// the season's matches fought, the tier's season prize, given), and the gamer starts the running season.
		JArray EndPvpSeason(GamerState gamer)
		{
			long running = MasterDataBuilder.PvpSeasonAt(Now());
			if (gamer.PvpSeason == running)
			{
				return new JArray();
			}
			PvpSeason season = MasterDataBuilder.Tables.PvpSeason[gamer.PvpSeason];
			PvpTiers tier = MasterDataBuilder.Tables.PvpTiers[MasterDataBuilder.PvpTierFor(gamer.PvpPoints)];
			JArray rewards = gamer.PvpMatches < season.RequiredPvpCount ? new JArray()
				: GrantReward(gamer, MasterDataBuilder.Tables.PvpSeasonReward.First(r => r.SeasonRewardId == season.SeasonRewardId && r.TierId == tier.Id).RewardId);
			var result = new JObject { ["seasonId"] = season.Id, ["tierId"] = tier.Id, ["point"] = gamer.PvpPoints, ["bonus"] = tier.SeasonResetLP, ["rewards"] = rewards };
			gamer.PvpSeason = running;
			gamer.PvpPoints = tier.SeasonResetLP;
			gamer.PvpMatches = gamer.PvpWins = gamer.PvpWinStreak = gamer.PvpLoseStreak = 0;
			return new JArray(result);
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

		// A direct challenge names its opponent by gamer tag: found when such another gamer exists.
		JObject ValidateOpponent(string token, GamerState gamer, JObject body)
		{
			string tag = body == null ? null : (string)body["identifier"];
			GamerState found = ByTag(tag);
			return new JObject { ["found"] = found != null && found != gamer, ["gamerTag"] = found == null ? string.Empty : Tag(found) };
		}

		GamerState ByTag(string tag)
		{
			lock (gamersById)
			{
				return string.IsNullOrEmpty(tag) ? null : gamersById.Values.FirstOrDefault(g => Tag(g) == tag.Trim());
			}
		}

		static string Tag(GamerState gamer)
		{
			return gamer.Id.ToString("D9");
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
				SeasonId = (int)body["seasonId"],
				MatchOption = (string)body["matchOption"] ?? string.Empty,
				DeckId = (int)body["deckId"]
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
			// A ranked match takes the ranked cost in battle energy, a guild war battle the event's; the others none.
			int cost = match.BattleType == (int)BattleConstants.BattleType.PVP_RANKED ? PvpConstants.RANKED_ENERGY_COST
				: match.BattleType == (int)BattleConstants.BattleType.PVP_GUILDWAR ? WarBattleEnergyCost : 0;
			if (cost > 0)
			{
				gamer.TakeBattleEnergy(cost, Now());
			}
			return MetaPatch(new JObject { ["pvpBattle"] = new JObject { ["sessionId"] = match.BattleId, ["channelId"] = match.Channel, ["battleType"] = match.BattleType, ["deckId"] = match.DeckId, ["seasonId"] = match.SeasonId, ["startedAt"] = Now() } }, gamer, cost > 0, "stats");
		}

		// A listening gamer is paired with the first other gamer waiting for the same battle type (in a
		// direct challenge, the gamer it names who names it back), or waits; a gamer no one joins within
		// a few seconds meets the server's own opponent, but in a direct challenge.
		JObject PvpConnectionReady(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Canceled)
			{
				throw new Refusal(PvpErrors.PvpStateError, "the gamer has no match");
			}
			match.Connected = true;
			bool direct = match.BattleType == (int)BattleConstants.BattleType.PVP_DIRECT;
			GamerState opponent;
			lock (waitingForPvp)
			{
				opponent = waitingForPvp.FirstOrDefault(w => w != gamer && w.Pvp != null && w.Pvp.BattleType == match.BattleType
					&& (!direct || w.Pvp.MatchOption == Tag(gamer) && match.MatchOption == Tag(w)));
				if (opponent == null)
				{
					waitingForPvp.Add(gamer);
				}
				else
				{
					waitingForPvp.Remove(opponent);
				}
			}
			if (opponent == null)
			{
				if (!direct)
				{
					new Thread(() =>
					{
						Thread.Sleep(PvpBotWaitSeconds * 1000);
						lock (waitingForPvp)
						{
							if (gamer.Pvp != match || match.Canceled || !waitingForPvp.Remove(gamer))
							{
								return;
							}
						}
						lock (gamer)
						{
							Pair(match, null);
						}
					}) { IsBackground = true }.Start();
				}
				return new JObject();
			}
			match.Opponent = opponent;
			opponent.Pvp.Opponent = gamer;
			Meet(gamer, opponent);
			Meet(opponent, gamer);
			// The game is ready once this answer is out, as the server matches after it answers.
			Later(() => Pair(match, opponent.Pvp));
			return new JObject();
		}

		// The battle of the two sides, each gamer's chosen deck with its first card leading; the server's opponent plays the starter cards.
		void Pair(PvpMatch match, PvpMatch other)
		{
			GamerState gamer = Owner(match);
			var game = new PvpGame { Turn = PvpConstants.INITIAL_TURN_INDEX, BotId = other == null ? PvpBotId : 0 };
			game.Battle = new SoloBattle
			{
				Id = match.BattleId,
				Player = DeckSide(gamer.DeckCards(match.DeckId), gamer, 1),
				Enemy = other == null
					? DeckSide(MasterDataBuilder.StarterCharacterIds.Take(3).ToList(), null, 101)
					: DeckSide(Owner(other).DeckCards(other.DeckId), Owner(other), 101)
			};
			match.Game = game;
			match.Side = game.Battle.Player;
			game.Matches.Add(match);
			if (other != null)
			{
				other.Game = game;
				other.Side = game.Battle.Enemy;
				game.Matches.Add(other);
			}
			Publish(game, "game-ready");
		}

		GamerState Owner(PvpMatch match)
		{
			lock (gamersById)
			{
				return gamersById.Values.First(g => g.Pvp == match);
			}
		}

		JObject CancelPvp(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Opponent != null || match.Game != null)
			{
				throw new Refusal(PvpErrors.PvpStateError, "no match waiting to cancel");
			}
			CancelWaiting(gamer);
			Later(() => Send(match.Channel, "canceled", new JObject()));
			return new JObject();
		}

		PvpMatch CurrentMatch(GamerState gamer)
		{
			PvpMatch match = gamer.Pvp;
			if (match == null || match.Game == null)
			{
				throw new Refusal(PvpErrors.PvpStateError, "the gamer has no opponent");
			}
			return match;
		}

		// Each skirmish starts with the mulligan, on the next turn.
		JObject StartSkirmish(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			PvpGame game = match.Game;
			lock (game)
			{
				game.Skirmish = Math.Max(game.Skirmish, 1);
				game.Turn++;
				JObject session = PvpSessionJson(game, false);
				Later(() => Send(match.Channel, "mulligan", session));
			}
			return new JObject();
		}

		// The gamer's discards are drawn again as in the solo battle; once every gamer of the match has
		// kept a hand (the server's opponent keeps its own), the mulligan is over.
		JObject PvpMulligan(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			if (match.Mulliganed)
			{
				throw new Refusal(PvpErrors.PvpStateError, "the mulligan is over");
			}
			int[] discards = body != null && body["discards"] is JArray list ? list.Select(t => (int)t).ToArray() : new int[0];
			Redraw(match.Side, discards);
			match.Mulliganed = true;
			PublishWhenAll(match.Game, m => m.Mulliganed, "mulliganed");
			return new JObject();
		}

		// A new round starts once every gamer of the match is ready for it.
		JObject PvpRoundReady(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			match.Ready = true;
			PublishWhenAll(match.Game, m => m.Ready, "round-ready");
			return new JObject();
		}

		// A pick goes to the gamer's next slot (the server's opponent picks beside it); once every gamer has
		// made its three picks, a pass counted, the round is fought: its result, or the end of the match when a
		// side has no card standing. A side with no card left passes, so each round brings two actions before its result.
		JObject PvpSelectCard(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			PvpGame game = match.Game;
			SoloBattle battle = game.Battle;
			lock (game)
			{
				if (battle.Winner != null)
				{
					throw new Refusal(PvpErrors.PvpStateError, "the match is over");
				}
				battle.ClearResolvedRound();
				int selected = body != null && body["selected"] != null ? (int)body["selected"] : 0;
				bool skill = body != null && body["skill"] != null && (bool)body["skill"];
				// A gamer with no card left to play passes (card 0) for each of its own picks left in the round.
				bool pass = selected == 0 && !match.Side.Playable.Any();
				if (!pass && (!match.Side.Playable.Contains(selected) || match.Side.Slots.Count >= BattlePicksPerRound))
				{
					throw new Refusal(PvpErrors.PvpStateError, "card " + selected + " cannot be played");
				}
				if (battle.DeckSnapshot == null)
				{
					battle.DeckSnapshot = new JObject { [battle.Player.Name] = battle.Player.DeckJson(), [battle.Enemy.Name] = battle.Enemy.DeckJson() };
				}
				if (!pass)
				{
					match.Side.Slots.Add(new JObject { ["id"] = selected, ["skill"] = skill });
				}
				else
				{
					match.Passed++;
				}
				if (game.BotId != 0)
				{
					EnemyPick(battle.Enemy);
				}
				bool done = game.Matches.All(m => m.Side.Slots.Count + m.Passed == BattlePicksPerRound);
				if (!done)
				{
					// The action goes out once both sides have made this pick, a pass counted: each game reads the
					// other's pick from it.
					if (game.Matches.Select(m => m.Side.Slots.Count + m.Passed).Distinct().Count() == 1)
					{
						Publish(game, "action");
					}
					return new JObject();
				}
				ResolveRound(battle);
				foreach (PvpMatch each in game.Matches)
				{
					each.Ready = false;
					each.Passed = 0;
				}
				if (battle.Winner == null)
				{
					Publish(game, "round-result");
				}
				else
				{
					EndPvp(game, battle.Winner);
				}
			}
			return new JObject();
		}

		// The gamer gives up: the other side wins.
		JObject PvpForfeit(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			PvpGame game = match.Game;
			lock (game)
			{
				if (game.Battle.Winner != null)
				{
					throw new Refusal(PvpErrors.PvpStateError, "the match is over");
				}
				EndPvp(game, match.Side == game.Battle.Player ? game.Battle.Enemy.Name : game.Battle.Player.Name);
			}
			return new JObject();
		}

		// An emotion reaches the other gamer of the match.
		JObject PvpEmotion(string token, GamerState gamer, JObject body)
		{
			PvpMatch match = CurrentMatch(gamer);
			var emotion = new JObject { ["emotion"] = (long)body["emotion"] };
			foreach (PvpMatch other in match.Game.Matches.Where(m => m != match))
			{
				Later(() => Send(other.Channel, "emotion", emotion));
			}
			return new JObject();
		}

		// The match ends: each gamer's points, tier, gold and record change, and the result goes out on the channels.
		void EndPvp(PvpGame game, string winner)
		{
			game.Battle.Winner = winner;
			var results = new JObject();
			foreach (PvpMatch match in game.Matches)
			{
				GamerState gamer = Owner(match);
				bool won = match.Side.Name == winner;
				int old = gamer.PvpPoints;
				long oldTier = MasterDataBuilder.PvpTierFor(old);
				PvpTiers tier = MasterDataBuilder.Tables.PvpTiers[oldTier];
				// A loss costs points only in a tier that can demote.
				if (match.BattleType == (int)BattleConstants.BattleType.PVP_RANKED)
				{
					gamer.PvpPoints = won ? old + tier.PromotionLPValue : tier.CanDemote ? Math.Max(0, old - tier.DemotionLPValue) : old;
				}
				int gold = won ? tier.WinGold : (int)(tier.WinGold * tier.DefeatGoldMult);
				// A guild war battle earns the member war points: the league points at stake, by the tier's multiplier.
				int oldEp = gamer.GuildWarPoints;
				int epBase = won ? tier.PromotionLPValue : tier.DemotionLPValue;
				if (match.BattleType == (int)BattleConstants.BattleType.PVP_GUILDWAR && gamer.GuildRank != BridaFen.GuildModule.Enums.GuildRank.None)
				{
					gamer.GuildWarPoints += (int)Math.Round(epBase * tier.EpMult);
				}
				gamer.Grant(BridaFen.Pulse.Domain.BankModule.Constants.BankConstants.ProductType.ITEM, MasterDataBuilder.GoldItemId, gold);
				gamer.PvpMatches++;
				gamer.PvpWins += won ? 1 : 0;
				gamer.PvpWinStreak = won ? gamer.PvpWinStreak + 1 : 0;
				gamer.PvpLoseStreak = won ? 0 : gamer.PvpLoseStreak + 1;
				results[gamer.Id.ToString()] = new JObject
				{
					["point"] = new JObject { ["old"] = old, ["now"] = gamer.PvpPoints },
					["tier"] = new JObject { ["old"] = oldTier, ["now"] = MasterDataBuilder.PvpTierFor(gamer.PvpPoints), ["seasonRecord"] = MasterDataBuilder.PvpTierFor(gamer.PvpPoints) > oldTier },
					["stars"] = new JObject { ["earned"] = won ? 3 : 0, ["growth"] = 0 },
					["gold"] = new JObject { ["amount"] = gold, ["multi"] = 1 },
					["ep"] = new JObject { ["old"] = oldEp, ["now"] = gamer.GuildWarPoints, ["baseAmount"] = epBase, ["winnerBaseAmount"] = tier.PromotionLPValue, ["multi"] = tier.EpMult },
					["rewards"] = new JArray()
				};
			}
			game.Turn++;
			JObject session = PvpSessionJson(game, true);
			session["endResult"] = new JObject { ["winner"] = winner, ["gamers"] = results };
			foreach (PvpMatch match in game.Matches)
			{
				Later(() => Send(match.Channel, "end-game", session));
			}
		}

		// Once every gamer of the match has done what the step asks, the step's event goes out and the marks are cleared.
		void PublishWhenAll(PvpGame game, Func<PvpMatch, bool> done, string pvpEvent)
		{
			lock (game)
			{
				if (game.Matches.All(done))
				{
					Publish(game, pvpEvent);
				}
			}
		}

		// The event of the match's next turn, on every gamer's channel.
		void Publish(PvpGame game, string pvpEvent)
		{
			game.Turn++;
			JObject session = PvpSessionJson(game, pvpEvent != "game-ready" && pvpEvent != "mulliganed" && pvpEvent != "round-ready");
			foreach (PvpMatch match in game.Matches)
			{
				Later(() => Send(match.Channel, pvpEvent, session));
			}
		}

		void CancelWaiting(GamerState gamer)
		{
			lock (waitingForPvp)
			{
				waitingForPvp.Remove(gamer);
			}
			if (gamer.Pvp != null && gamer.Pvp.Opponent == null && gamer.Pvp.Game == null)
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

		// The match as both sides see it: the solo battle's session, its turn and skirmish, and a channel for each side.
		JObject PvpSessionJson(PvpGame game, bool withRound)
		{
			JObject session = SessionJson(game.Battle, withRound);
			PvpMatch first = game.Matches[0];
			var channels = new JObject();
			foreach (PvpMatch match in game.Matches)
			{
				channels[match.Side.Name] = ChannelJson(Owner(match), match);
			}
			if (game.BotId != 0)
			{
				channels[game.BotId.ToString()] = new JObject
				{
					["channelId"] = first.Channel,
					["gamerId"] = 0,
					["botId"] = game.BotId,
					["stats"] = new JObject { ["nickname"] = MasterDataBuilder.PvpBotNameKey, ["streak"] = 0, ["point"] = 0, ["leaderCharId"] = MasterDataBuilder.StarterCharacterIds.First(), ["guildName"] = string.Empty, ["guildIcon"] = 0 }
				};
			}
			session["round"] = game.Battle.Round;
			session["pvp"] = new JObject
			{
				["turn"] = game.Turn,
				["battleType"] = first.BattleType,
				["seasonId"] = first.SeasonId,
				["skirmish"] = game.Skirmish,
				["tierId"] = 0,
				["suddenDeath"] = 0,
				["channels"] = channels
			};
			return session;
		}

		JObject ChannelJson(GamerState gamer, PvpMatch match)
		{
			GuildRecord guild = GuildOf(gamer);
			return new JObject
			{
				["channelId"] = match.Channel,
				["gamerId"] = gamer.Id,
				["botId"] = 0,
				["stats"] = new JObject
				{
					["nickname"] = gamer.Nickname,
					["streak"] = gamer.PvpWinStreak,
					["point"] = gamer.PvpPoints,
					["leaderCharId"] = gamer.DeckCards(match.DeckId).FirstOrDefault(),
					["guildName"] = guild == null ? string.Empty : guild.Name,
					["guildIcon"] = guild == null ? 0 : guild.IconId
				}
			};
		}

		static JObject OpponentJson(GamerState gamer)
		{
			return new JObject { ["id"] = gamer.Id, ["name"] = gamer.Nickname, ["cardId"] = gamer.LeaderCard, ["pvpTier"] = MasterDataBuilder.PvpTierFor(gamer.PvpPoints), ["lastLoginAt"] = gamer.LastLoginAt };
		}

		readonly System.Collections.Concurrent.BlockingCollection<Action> later = new System.Collections.Concurrent.BlockingCollection<Action>();
		Thread laterThread;

		// Done a moment after the answer is out, in the order asked, so a channel's events keep their turns' order.
		void Later(Action action)
		{
			lock (later)
			{
				if (laterThread == null)
				{
					laterThread = new Thread(() =>
					{
						foreach (Action next in later.GetConsumingEnumerable())
						{
							Thread.Sleep(ConnectionPingMilliseconds);
							next();
						}
					}) { IsBackground = true, Name = "GameServer later" };
					laterThread.Start();
				}
			}
			later.Add(action);
		}

		// The match's events go out on the stand-in's PubNub broker under the game's subscribe key.
		void Send(string channel, string pvpEvent, JObject result)
		{
			pubnub.Publish(AppConfig.PubnubSubscribeKey, channel, new JObject { ["event"] = pvpEvent, ["result"] = result }.ToString(Formatting.None));
		}
	}
}
