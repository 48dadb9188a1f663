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

		public JObject Json()
		{
			return new JObject
			{
				["charId"] = CharId, ["leader"] = Leader, ["hp"] = Hp, ["maxHp"] = MaxHp, ["atk"] = Atk, ["def"] = Def,
				["magAtk"] = MagAtk, ["magDef"] = MagDef, ["speed"] = Speed, ["level"] = Level,
				["skill"] = new JObject { ["counter"] = SkillCounter, ["resetTo"] = SkillResetTo, ["level"] = 1 }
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

		// Dead hand cards go to the graveyard and their slots are refilled from the top of the pile.
		public void Refill()
		{
			for (int i = 0; i < Hand.Length; i++)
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
		public string Id;
		public int Round;
		public bool Mulliganed;
		public bool RoundResolved;
		public string Winner;
		public SoloBattleSide Player;
		public SoloBattleSide Enemy;
		public JArray RoundResult;
		public JObject DeckSnapshot;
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

		void BattleEndpoints()
		{
			endpoints.Add(Route(new StartBattleRequest().Path), StartBattle);
			endpoints.Add(Route(new MulliganRequest(null).Path), Mulligan);
			endpoints.Add(Route(new SelectCardRequest(0, false).Path), SelectCard);
			endpoints.Add(Route(new UpdateHandRequest(null).Path), (token, gamer, body) => SessionJson(CurrentBattle(gamer), false));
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

		// A unit with the character's stats at its level, grown from the master data's least to its most by level 50.
		static SoloBattleUnit Unit(int battleId, long charId, bool leader, int level)
		{
			int index = (int)(charId - 1000);
			int b = 100 + index * 5;
			int grown = b + 2 * b * (level - 1) / 49;
			return new SoloBattleUnit
			{
				Id = battleId, CharId = charId, Leader = leader, Level = level, Hp = grown * 5, MaxHp = grown * 5, Atk = grown, Def = grown, MagAtk = grown, MagDef = grown,
				Speed = 10 + index, SkillCounter = 3, SkillResetTo = 3, SkillId = 2000 + index
			};
		}

		static SoloBattleSide Side(string name, IList<Tuple<long, bool, int>> cards, int firstBattleId)
		{
			var side = new SoloBattleSide { Name = name, Hand = new int[BattleHandSize] };
			for (int i = 0; i < cards.Count; i++)
			{
				SoloBattleUnit unit = Unit(firstBattleId + i, cards[i].Item1, cards[i].Item2, cards[i].Item3);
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

		// The battle of the open stage's current wave: the gamer's deck, its first card leading, against the wave's cards in hand order.
		JObject StartBattle(string token, GamerState gamer, JObject body)
		{
			if (gamer.CurrentStageId == 0 || gamer.StageState != GamerState.StageOpen)
			{
				throw new Refusal(StageNotActive, "no stage is open");
			}
			var wave = MasterDataBuilder.Waves.Where(w => w.StageId == gamer.CurrentStageId && w.Difficulty == gamer.StageDifficulty && w.WaveNum == gamer.StageWave).OrderBy(w => w.HandOrder);
			gamer.SoloBattle = new SoloBattle
			{
				Id = "battle" + nextBattleId++,
				Player = Side(gamer.Id.ToString(), gamer.Deck.Select((id, i) => Tuple.Create(id, i == 0, 1)).ToList(), 1),
				Enemy = Side(EnemyTeamName, wave.Select(w => Tuple.Create(w.CardId, w.IsLeader, w.CardLevel)).ToList(), 101)
			};
			return SessionJson(gamer.SoloBattle, false);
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

		JObject SelectCard(string token, GamerState gamer, JObject body)
		{
			SoloBattle battle = CurrentBattle(gamer);
			if (battle.Winner != null)
			{
				throw new Refusal(BattleRefused, "the battle is over");
			}
			if (battle.RoundResolved)
			{
				battle.Player.Slots.Clear();
				battle.Enemy.Slots.Clear();
				battle.RoundResult = null;
				battle.DeckSnapshot = null;
				battle.RoundResolved = false;
			}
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
			int enemyPick = battle.Enemy.Playable.FirstOrDefault();
			if (enemyPick != 0)
			{
				SoloBattleUnit unit = battle.Enemy.Units[enemyPick];
				battle.Enemy.Slots.Add(new JObject { ["id"] = enemyPick, ["skill"] = unit.SkillCounter == 0 });
			}
			if (player.Slots.Count == BattlePicksPerRound || !player.Playable.Any())
			{
				ResolveRound(battle);
				EndWave(gamer, battle);
			}
			return SessionJson(battle, true);
		}

		// Slot by slot, the faster card strikes first and a card still standing strikes back; a
		// skill hits twice as hard and resets its counter. Then the counters tick, hands refill, and
		// a side with no living card loses.
		static void ResolveRound(SoloBattle battle)
		{
			var actions = new JArray();
			for (int i = 0; i < battle.Player.Slots.Count; i++)
			{
				SoloBattleUnit mine = battle.Player.Units[(int)battle.Player.Slots[i]["id"]];
				bool mineSkill = (bool)battle.Player.Slots[i]["skill"];
				if (i >= battle.Enemy.Slots.Count)
				{
					SoloBattleUnit target = battle.Enemy.Units.Values.FirstOrDefault(u => u.Hp > 0);
					if (target != null && mine.Hp > 0)
					{
						actions.Add(Strike(battle.Player.Name, mine, mineSkill, battle.Enemy.Name, target));
					}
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
			battle.Player.Refill();
			battle.Enemy.Refill();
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
		}

		// The stage run counts the round; a fallen wave opens the next one or wins the stage, a fallen deck loses it.
		static void EndWave(GamerState gamer, SoloBattle battle)
		{
			gamer.StageRounds++;
			if (battle.Winner == battle.Player.Name)
			{
				if (MasterDataBuilder.Waves.Any(w => w.StageId == gamer.CurrentStageId && w.Difficulty == gamer.StageDifficulty && w.WaveNum == gamer.StageWave + 1))
				{
					gamer.StageWave++;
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
				["tutorial"] = false,
				["team"] = new JObject { [battle.Player.Name] = battle.Player.Json(), [battle.Enemy.Name] = battle.Enemy.Json() },
				["skillPoints"] = new JObject { ["previous"] = 0, ["current"] = 0 }
			};
			if (withRound)
			{
				session["roundResult"] = battle.RoundResult;
				session["deckSnapshot"] = battle.DeckSnapshot;
				session["winner"] = battle.Winner;
			}
			return session;
		}
	}
}
