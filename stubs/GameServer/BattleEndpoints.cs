// Stand-in for the game server: the solo battle session, dealt from the gamer's deck against the
// open stage's current wave, and its rounds: a mulligan before the first round, then three picks a side,
// fought in slot order when the player's third pick (or last playable card) comes in.
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.Networking.Requests;
using Newtonsoft.Json.Linq;

namespace Pulse.GameServer
{
	public class SoloBattleUnit
	{
		public int Id;
		public long CharId;
		public bool Leader;
		public int Level;
		public int Hp;
		public int MaxHp;
		public int Atk;
		public int Def;
		public int MagAtk;
		public int MagDef;
		public int Speed;
		public int SkillCounter;
		public int SkillResetTo;
		public long SkillId;
		public int SkillLevel = 1;
		// The share (0 to 1) of falls that capture it.
		public double CaptureRate;

		public JObject Json()
		{
			return new JObject
			{
				["charId"] = CharId, ["leader"] = Leader, ["hp"] = Hp, ["maxHp"] = MaxHp, ["atk"] = Atk, ["def"] = Def,
				["magAtk"] = MagAtk, ["magDef"] = MagDef, ["speed"] = Speed, ["level"] = Level,
				["skill"] = new JObject { ["counter"] = SkillCounter, ["resetTo"] = SkillResetTo, ["level"] = SkillLevel }
			};
		}
	}

	public class SoloBattleSide
	{
		public string Name;
		public Dictionary<int, SoloBattleUnit> Units = new Dictionary<int, SoloBattleUnit>();
		public int[] Hand;
		public List<int> Pile = new List<int>();
		public List<int> Graveyard = new List<int>();
		public List<JObject> Slots = new List<JObject>();

		public bool Alive
		{
			get { return Units.Values.Any(u => u.Hp > 0); }
		}

		// Hand cards still alive and not yet played this round.
		public IEnumerable<int> Playable
		{
			get { return Hand.Where(id => id != 0 && Units[id].Hp > 0 && !Slots.Any(s => (int)s["id"] == id)); }
		}

		public JObject DeckJson()
		{
			return new JObject { ["hand"] = new JArray(Hand), ["pile"] = new JArray(Pile), ["graveyard"] = new JArray(Graveyard) };
		}

		public JObject Json()
		{
			var chars = new JObject();
			foreach (SoloBattleUnit unit in Units.Values)
			{
				chars[unit.Id.ToString()] = unit.Json();
			}
			return new JObject { ["deck"] = DeckJson(), ["domination"] = new JArray(), ["slot"] = new JArray(Slots), ["chars"] = chars };
		}

		// Dead hand cards of the slots go to the graveyard and the slots are refilled from the top of the pile.
		public void Refill(IEnumerable<int> slots)
		{
			foreach (int i in slots)
			{
				if (Hand[i] != 0 && Units[Hand[i]].Hp <= 0)
				{
					Graveyard.Add(Hand[i]);
					Hand[i] = 0;
				}
				if (Hand[i] == 0 && Pile.Count > 0)
				{
					Hand[i] = Pile[0];
					Pile.RemoveAt(0);
				}
			}
		}
	}

	public class SoloBattle
	{
		// A resolved round's picks and result are cleared when the next round's first pick comes.
		public void ClearResolvedRound()
		{
			if (RoundResolved)
			{
				Player.Slots.Clear();
				Enemy.Slots.Clear();
				RoundResult = null;
				DeckSnapshot = null;
				RoundResolved = false;
			}
		}

		public string Id;
		public int Round;
		public bool Tutorial;
		public bool Mulliganed;
		public bool RoundResolved;
		public string Winner;
		public SoloBattleSide Player;
		public SoloBattleSide Enemy;
		public JArray RoundResult;
		public JObject DeckSnapshot;
		// The fallen enemies by battle id: captured or escaped.
		public JObject Captured = new JObject();
	}

	public partial class GamerState
	{
		public SoloBattle SoloBattle;
	}

	public partial class GameServer
	{
		public const int BattleHandSize = 5;
		public const int BattlePicksPerRound = 3;
		const string EnemyTeamName = "enemy";
		const int BattleRefused = 400;
		int nextBattleId = 1;
		readonly Random captureRoll = new Random();

		void BattleEndpoints()
		{
			endpoints.Add(Route(new StartBattleRequest().Path), StartBattle);
			endpoints.Add(Route(new MulliganRequest(null).Path), Mulligan);
			endpoints.Add(Route(new SelectCardRequest(0, false).Path), SelectCard);
			endpoints.Add(Route(new UpdateHandRequest(null).Path), UpdateHand);
			endpoints.Add(Route(new BattleRoundRequest().Path), (token, gamer, body) => SessionJson(CurrentBattle(gamer), true));
		}

		static SoloBattle CurrentBattle(GamerState gamer)
		{
			if (gamer.SoloBattle == null)
			{
				throw new Refusal(BattleRefused, "no battle in progress");
			}
			return gamer.SoloBattle;
		}

		// A unit with the served character's stats at its level, grown from their least to their most by level 50.
		static SoloBattleUnit Unit(int battleId, long charId, bool leader, int level)
		{
			var c = MasterDataBuilder.Tables.Character[charId];
			Func<int, int, int> grown = (least, most) => least + (most - least) * (level - 1) / 49;
			return new SoloBattleUnit
			{
				Id = battleId, CharId = charId, Leader = leader, Level = level, Hp = grown(c.MinHP, c.MaxHP), MaxHp = grown(c.MinHP, c.MaxHP),
				Atk = grown(c.MinAttack, c.MaxAttack), Def = grown(c.MinDefense, c.MaxDefense), MagAtk = grown(c.MinMagicAttack, c.MaxMagicAttack),
				MagDef = grown(c.MinMagicDefense, c.MaxMagicDefense), Speed = grown(c.MinSpeed, c.MaxSpeed), SkillCounter = c.SkillCounter, SkillResetTo = c.SkillCounter, SkillId = c.ActiveSkillId
			};
		}

		static SoloBattleSide Side(string name, IList<Tuple<long, bool, int, double>> cards, int firstBattleId)
		{
			var side = new SoloBattleSide { Name = name, Hand = new int[BattleHandSize] };
			for (int i = 0; i < cards.Count; i++)
			{
				SoloBattleUnit unit = Unit(firstBattleId + i, cards[i].Item1, cards[i].Item2, cards[i].Item3);
				unit.CaptureRate = cards[i].Item4;
				side.Units[unit.Id] = unit;
				if (i < BattleHandSize)
				{
					side.Hand[i] = unit.Id;
				}
				else
				{
					side.Pile.Add(unit.Id);
				}
			}
			return side;
		}

		// A deck as its owner's battle side: its cards in slot order, the first leading, at their levels and skill levels
		// (the server's opponent, with no owner, at level 1).
		SoloBattleSide DeckSide(List<long> deck, GamerState owner, int firstBattleId)
		{
			var cards = deck.Select((id, i) => Tuple.Create(id, i == 0, owner == null ? 1 : Math.Min(LevelOf(owner, id), LevelMaxOf(owner, OwnedCharacter(owner, id))), 0.0)).ToList();
			SoloBattleSide side = Side(owner == null ? PvpBotId.ToString() : owner.Id.ToString(), cards, firstBattleId);
			foreach (SoloBattleUnit unit in side.Units.Values)
			{
				unit.SkillLevel = owner == null ? 1 : owner.SkillLevelOf(unit.CharId);
			}
			return side;
		}

		// The server's side picks its first playable card, with its skill once the skill is ready.
		static void EnemyPick(SoloBattleSide enemy)
		{
			int pick = enemy.Playable.FirstOrDefault();
			if (pick != 0)
			{
				enemy.Slots.Add(new JObject { ["id"] = pick, ["skill"] = enemy.Units[pick].SkillCounter == 0 });
			}
		}

		// The battle of the open stage's current wave: the stage's deck, its first card leading, against the wave's cards in hand order.
		JObject StartBattle(string token, GamerState gamer, JObject body)
		{
			if (gamer.CurrentStageId == 0 || gamer.StageState != GamerState.StageOpen)
			{
				throw new Refusal(StageNotActive, "no stage is open");
			}
			var wave = MasterDataBuilder.Tables.StageWaves.Where(w => w.StageId == gamer.CurrentStageId && w.Difficulty == gamer.StageDifficulty && w.WaveNum == gamer.StageWave).OrderBy(w => w.HandOrder).ToList();
			gamer.BattleWaveId = wave[0].WaveId;
			// The deck that won the run's last wave goes on as it stands (its wounds, counters and fallen).
			SoloBattle last = gamer.SoloBattle;
			SoloBattleSide deck = gamer.StageWave > 1 && last != null && last.Winner == last.Player.Name ? last.Player : null;
			if (deck != null)
			{
				deck.Slots.Clear();
			}
			gamer.SoloBattle = new SoloBattle
			{
				Id = "battle" + nextBattleId++,
				Tutorial = gamer.CurrentStageId == MasterDataBuilder.TutorialStageId,
				Player = deck ?? DeckSide(gamer.DeckCards(gamer.StageDeck), gamer, 1),
				Enemy = Side(EnemyTeamName, wave.Select(w => Tuple.Create(w.CardId, w.IsLeader, w.CardLevel, w.CaptureRate)).ToList(), 101)
			};
			JObject started = SessionJson(gamer.SoloBattle, false);
			started["modelUpdatedPatch"] = StagePatch(gamer);
			return started;
		}

		// The discarded cards go to the bottom of the pile; their hand slots take the top of the pile as it was.
		JObject Mulligan(string token, GamerState gamer, JObject body)
		{
			SoloBattle battle = CurrentBattle(gamer);
			if (battle.Mulliganed || battle.Round > 0 || battle.Player.Slots.Count > 0)
			{
				throw new Refusal(BattleRefused, "the mulligan is over");
			}
			int[] discards = body != null && body["discards"] is JArray list ? list.Select(t => (int)t).ToArray() : new int[0];
			Redraw(battle.Player, discards);
			battle.Mulliganed = true;
			return SessionJson(battle, false);
		}

		static void Redraw(SoloBattleSide player, int[] discards)
		{
			if (discards.Any(id => id == 0 || !player.Hand.Contains(id)) || discards.Distinct().Count() != discards.Length)
			{
				throw new Refusal(BattleRefused, "a discarded card is not in the hand");
			}
			var drawn = new Queue<int>(player.Pile);
			player.Pile.Clear();
			foreach (int id in discards)
			{
				int slot = Array.IndexOf(player.Hand, id);
				player.Hand[slot] = drawn.Count > 0 ? drawn.Dequeue() : id;
				if (player.Hand[slot] != id)
				{
					player.Pile.Add(id);
				}
			}
			player.Pile.InsertRange(0, drawn);
		}

		// The hand slots the client keeps active ("units"): each is refilled from the pile if its card has fallen.
		JObject UpdateHand(string token, GamerState gamer, JObject body)
		{
			SoloBattle battle = CurrentBattle(gamer);
			int[] units = body != null && body["units"] is JArray list ? list.Select(t => (int)t).ToArray() : new int[0];
			if (units.Any(slot => slot < 0 || slot >= BattleHandSize))
			{
				throw new Refusal(BattleRefused, "no hand slot " + string.Join(",", units));
			}
			battle.Player.Refill(units);
			return SessionJson(battle, false);
		}

		JObject SelectCard(string token, GamerState gamer, JObject body)
		{
			SoloBattle battle = CurrentBattle(gamer);
			if (battle.Winner != null)
			{
				throw new Refusal(BattleRefused, "the battle is over");
			}
			battle.ClearResolvedRound();
			int selected = body != null && body["selected"] != null ? (int)body["selected"] : 0;
			bool skill = body != null && body["skill"] != null && (bool)body["skill"];
			SoloBattleSide player = battle.Player;
			if (!player.Playable.Contains(selected))
			{
				throw new Refusal(BattleRefused, "card " + selected + " cannot be played");
			}
			if (skill && player.Units[selected].SkillCounter > 0)
			{
				throw new Refusal(BattleRefused, "the skill of card " + selected + " is not ready");
			}
			if (battle.DeckSnapshot == null)
			{
				battle.DeckSnapshot = new JObject { [player.Name] = player.DeckJson(), [battle.Enemy.Name] = battle.Enemy.DeckJson() };
			}
			player.Slots.Add(new JObject { ["id"] = selected, ["skill"] = skill });
			EnemyPick(battle.Enemy);
			if (player.Slots.Count == BattlePicksPerRound || !player.Playable.Any())
			{
				gamer.StageCaptured.AddRange(ResolveRound(battle));
				EndWave(gamer, battle);
				JObject resolved = SessionJson(battle, true);
				resolved["modelUpdatedPatch"] = StagePatch(gamer);
				return resolved;
			}
			return SessionJson(battle, true);
		}

		// Slot by slot, the faster card strikes first and a card still standing strikes back; a
		// skill hits twice as hard and resets its counter. An enemy that falls is captured by its
		// capture rate. Then the counters tick, hands refill, and a side with no living card loses.
		// Returns the characters captured this round.
		List<long> ResolveRound(SoloBattle battle)
		{
			var standing = battle.Enemy.Units.Values.Where(u => u.Hp > 0).ToList();
			var actions = new JArray();
			for (int i = 0; i < Math.Max(battle.Player.Slots.Count, battle.Enemy.Slots.Count); i++)
			{
				// A slot the other side left empty (a side that passed) strikes its first card standing.
				if (i >= battle.Player.Slots.Count)
				{
					StrikeUnopposed(battle.Enemy, battle.Enemy.Slots[i], battle.Player, actions);
					continue;
				}
				SoloBattleUnit mine = battle.Player.Units[(int)battle.Player.Slots[i]["id"]];
				bool mineSkill = (bool)battle.Player.Slots[i]["skill"];
				if (i >= battle.Enemy.Slots.Count)
				{
					StrikeUnopposed(battle.Player, battle.Player.Slots[i], battle.Enemy, actions);
					continue;
				}
				SoloBattleUnit theirs = battle.Enemy.Units[(int)battle.Enemy.Slots[i]["id"]];
				bool theirSkill = (bool)battle.Enemy.Slots[i]["skill"];
				bool mineFirst = mine.Speed >= theirs.Speed;
				var order = mineFirst
					? new[] { Tuple.Create(battle.Player.Name, mine, mineSkill, battle.Enemy.Name, theirs), Tuple.Create(battle.Enemy.Name, theirs, theirSkill, battle.Player.Name, mine) }
					: new[] { Tuple.Create(battle.Enemy.Name, theirs, theirSkill, battle.Player.Name, mine), Tuple.Create(battle.Player.Name, mine, mineSkill, battle.Enemy.Name, theirs) };
				foreach (var turn in order)
				{
					if (turn.Item2.Hp > 0 && turn.Item5.Hp > 0)
					{
						actions.Add(Strike(turn.Item1, turn.Item2, turn.Item3, turn.Item4, turn.Item5));
					}
				}
			}
			foreach (SoloBattleUnit unit in battle.Player.Units.Values.Concat(battle.Enemy.Units.Values).Where(u => u.Hp > 0 && u.SkillCounter > 0))
			{
				unit.SkillCounter--;
			}
			var captured = new List<long>();
			foreach (SoloBattleUnit fallen in standing.Where(u => u.Hp <= 0))
			{
				bool success = captureRoll.NextDouble() < fallen.CaptureRate;
				battle.Captured[fallen.Id.ToString()] = new JObject { ["charId"] = fallen.CharId, ["success"] = success };
				if (success)
				{
					captured.Add(fallen.CharId);
				}
			}
			battle.Player.Refill(Enumerable.Range(0, BattleHandSize));
			battle.Enemy.Refill(Enumerable.Range(0, BattleHandSize));
			battle.RoundResult = actions;
			battle.RoundResolved = true;
			battle.Round++;
			if (!battle.Enemy.Alive)
			{
				battle.Winner = battle.Player.Name;
			}
			else if (!battle.Player.Alive)
			{
				battle.Winner = battle.Enemy.Name;
			}
			return captured;
		}

		static void StrikeUnopposed(SoloBattleSide side, JToken slot, SoloBattleSide other, JArray actions)
		{
			SoloBattleUnit unit = side.Units[(int)slot["id"]];
			SoloBattleUnit target = other.Units.Values.FirstOrDefault(u => u.Hp > 0);
			if (target != null && unit.Hp > 0)
			{
				actions.Add(Strike(side.Name, unit, (bool)slot["skill"], other.Name, target));
			}
		}

		// The stage run counts the round; a fallen wave opens the next one (the run's battle moves to it) or wins the stage, a fallen deck loses it.
		static void EndWave(GamerState gamer, SoloBattle battle)
		{
			gamer.StageRounds++;
			if (battle.Winner != null)
			{
				gamer.BattleWaveId = 0;
			}
			if (battle.Winner == battle.Player.Name)
			{
				var next = MasterDataBuilder.Tables.StageWaves.FirstOrDefault(w => w.StageId == gamer.CurrentStageId && w.Difficulty == gamer.StageDifficulty && w.WaveNum == gamer.StageWave + 1);
				if (next != null)
				{
					// The run stays in battle, on the next wave.
					gamer.StageWave++;
					gamer.BattleWaveId = next.WaveId;
				}
				else
				{
					gamer.StageState = GamerState.StageWon;
				}
			}
			else if (battle.Winner == battle.Enemy.Name)
			{
				gamer.StageState = GamerState.StageLost;
			}
		}

		static JObject Strike(string team, SoloBattleUnit attacker, bool skill, string targetTeam, SoloBattleUnit target)
		{
			int damage = Math.Max(1, attacker.Atk * (skill ? 2 : 1) - target.Def / 2);
			int from = target.Hp;
			target.Hp = Math.Max(0, target.Hp - damage);
			if (skill)
			{
				attacker.SkillCounter = attacker.SkillResetTo;
			}
			return new JObject
			{
				["team"] = team, ["attacker"] = attacker.Id, ["target"] = target.Id, ["action"] = skill ? "skill" : "atk", ["skillId"] = skill ? attacker.SkillId : 0,
				["args"] = new JArray(new JObject { ["success"] = true, ["team"] = targetTeam, ["defender"] = target.Id, ["damage"] = damage, ["damageType"] = 0, ["hp"] = new JObject { ["from"] = from, ["to"] = target.Hp } })
			};
		}

		static JObject SessionJson(SoloBattle battle, bool withRound)
		{
			var session = new JObject
			{
				["_id"] = battle.Id,
				["round"] = battle.Round,
				["attacker"] = battle.Player.Name,
				["tutorial"] = battle.Tutorial,
				["team"] = new JObject { [battle.Player.Name] = battle.Player.Json(), [battle.Enemy.Name] = battle.Enemy.Json() },
				["skillPoints"] = new JObject { ["previous"] = 0, ["current"] = 0 }
			};
			if (withRound)
			{
				session["roundResult"] = battle.RoundResult;
				session["deckSnapshot"] = battle.DeckSnapshot;
				session["winner"] = battle.Winner;
				session["captured"] = new JObject { [battle.Enemy.Name] = battle.Captured };
			}
			return session;
		}
	}
}
