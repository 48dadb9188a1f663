/*
 * Holds the client-side state of a whole battle: identity, server and client round numbers,
 * winner, the initial teams, the gamer id behind each side, captures, and one IBattleRoundState
 * per round index. ProcessInitialGamerBattleSession must run first, to store the teams and map
 * Player and Enemy to gamer ids. AddNextRound then advances the round index and seeds each new
 * round's teams from the previous round or from the initial teams. UpdateBattleState and
 * UpdateCurrentBattleRoundState apply later server sessions. A team lookup goes from a side to its
 * gamer id, then to that key in a team dictionary.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Constants;
    using Networking.Responses;

	public class BattleState : IBattleState
	{
        public string backgroundId;

        /// <summary>
        /// Zero until the first AddNextRound. Round 0 holds a state only when the constructor that
        /// takes an initial round state was used.
        /// </summary>
        protected int currentRound;

        protected BattleConstants.BattleType battleType = BattleConstants.BattleType.PVE;
        protected Dictionary<int, IBattleRoundState> roundStates = new Dictionary<int, IBattleRoundState>();

        protected Dictionary<string, IGamerBattleTeam> initialTeams = new Dictionary<string, IGamerBattleTeam>();

		/// <summary>
		/// Maps each side to the gamer id that keys the team dictionaries; ProcessTeamNames fills
		/// it.
		/// </summary>
		protected Dictionary<BattleConstants.Team, string> teamNames = new Dictionary<BattleConstants.Team, string>();

		/// <summary>
		/// For each side, capture results keyed by battle character id. Every
		/// UpdateCurrentBattleRoundState replaces them once team names exist.
		/// </summary>
		protected Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>> captured = new Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>>();

		public BattleState(BattleConstants.BattleType battleType)
		{
			this.battleType = battleType;
		}

		public BattleState(BattleConstants.BattleType battleType, IBattleRoundState initialBattleRoundState)
		{
			this.battleType = battleType;
			this.roundStates.Add(0, initialBattleRoundState);
		}
		
		public string Id { get; set; }

		/// <summary>
		/// The base battle has no turn: reads give -1 and writes are dropped. BattlePvpState stores
		/// a real value instead.
		/// </summary>
		public virtual int Turn
		{
			get
			{
				return -1;
			}
			set
			{
				// empty
			}
		}

		public int ServerRound { get; set; }

		public int ClientRound { get; set; }

		public string Attacker { get; set; }

		public string Winner { get; set; }

		public bool IsTutorial { get; set; }

		public virtual bool IsCurrentRoundSuddenDeath
		{
			get { return false; }
		}

		public BattleConstants.BattleType BattleType
		{
			get
			{
				return this.battleType;
			}
		}

		public bool IsPvp
		{
			get
			{
				return this.battleType.IsPVPBattleType();
			}
		}

		public Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>> Captured
		{
			get { return this.captured; }
			set { this.captured = value; }
		}

		public bool HasBattleStarted
		{
			get
			{
				// Becomes true after the first AddNextRound moves the index off 0.
				return this.CurrentRoundIndex != 0;
			}
		}

		public int CurrentRoundIndex
		{
			get
			{
				return this.currentRound;
			}
		}

		public int TotalRounds
		{
			get
			{
				// Counts the stored rounds, including round 0 if one was given to the constructor,
				// so it can be one more than CurrentRoundIndex.
				return this.roundStates.Count;
			}
		}

		public bool ArePlayerAndEnemyInSync
		{
			get
			{
				IBattleRoundState battleRoundState = this.GetCurrentRoundState();
				return battleRoundState != null && battleRoundState.ArePlayerAndEnemyInSync;
			}
		}

        /// <summary>
        /// Unless overridden, both the round and the battle count as finished as soon as the server
        /// reports a winner.
        /// </summary>
        public virtual bool IsRoundFinished
        {
            get
            {
                return !string.IsNullOrEmpty(Winner);
            }
        }

        public virtual bool IsBattleFinished
		{
			get
			{
				return !string.IsNullOrEmpty(Winner);
			}
		}

		public bool BattleInitialized
		{
			get
			{
				return this.initialTeams != null && this.initialTeams.Count > 0;
			}
		}

		public IGamerBattleTeam InitialPlayerTeam
		{
			get
			{
				return this.GetInitialBattleTeamWithType(BattleConstants.Team.Player);
			}
		}

		public IGamerBattleTeam InitialEnemyTeam
		{
			get
			{
				return this.GetInitialBattleTeamWithType(BattleConstants.Team.Enemy);
			}
		}

		public IGamerBattleTeam CurrentPlayerTeam
		{
			get
			{
				return this.GetCurrentBattleTeamWithType(BattleConstants.Team.Player);
			}
		}

		public IGamerBattleTeam CurrentEnemyTeam
		{
			get
			{
				return this.GetCurrentBattleTeamWithType(BattleConstants.Team.Enemy);
			}
		}

		public string PlayerTeamName
		{
			get
			{
				return this.GetTeamNameWithType(BattleConstants.Team.Player);
			}
		}

		public string EnemyTeamName
		{
			get
			{
				return this.GetTeamNameWithType(BattleConstants.Team.Enemy);
			}
		}

        public int[] PlayerHandBattleCharacterIds
        {
            get
            {
                IGamerBattleTeam initialPlayerBattleTeam = this.InitialPlayerTeam;
                // Before initialization this returns five zero ids.
                return this.BattleInitialized && initialPlayerBattleTeam != null ? initialPlayerBattleTeam.Deck.HandCards : new int[5];
            }
        }

        /// <summary>
        /// Example: at round 2, a call moves to round 3, creates it and copies the teams from round
        /// 2. On the first call from round 0 with no round 0 stored, the initial teams are used
        /// instead. If the new index already holds a state, only the index moves.
        /// </summary>
        public void AddNextRound()
		{
			this.currentRound++;
			if (this.roundStates.ContainsKey(this.currentRound))
			{
				return;
			}
			this.roundStates[this.currentRound] = new BattleRoundState();
			Dictionary<string, IGamerBattleTeam> battleTeams;
			if (this.RoundExists(this.currentRound - 1))
			{
				battleTeams = this.GetRoundWithIndex(this.currentRound - 1).BattleTeams;
			}
			else
			{
				battleTeams = this.initialTeams;
			}
			Dictionary<string, IGamerBattleTeam> battleTeams2 = battleTeams;
			this.roundStates[this.currentRound].InitializeTeams(battleTeams2);
		}

		public void SyncClientRoundIndex()
		{
			// The client round runs one ahead of the last server round; for example, server round
			// 2 gives client round 3.
			this.ClientRound = this.ServerRound + 1;
		}

		public virtual void ProcessInitialGamerBattleSession(IGamerBattleSession gamerBattleSession, string currentGamerId)
		{
			this.Id = gamerBattleSession.Id.ToString();
			this.ServerRound = gamerBattleSession.Round;
			this.Attacker = gamerBattleSession.Attacker;
			// Stores the team dictionary returned by the session.
			// ProcessMulliganGamerBattleSession later updates its entries in place.
			this.initialTeams = gamerBattleSession.BattleTeams;
			this.IsTutorial = gamerBattleSession.Tutorial;
			this.ProcessTeamNames(this.initialTeams, currentGamerId);
		}

		public virtual void ProcessMulliganGamerBattleSession(IGamerBattleSession gamerBattleSession)
		{
			foreach (KeyValuePair<string, IGamerBattleTeam> keyValuePair in gamerBattleSession.BattleTeams)
			{
				if (keyValuePair.Value != null)
				{
					// Each non-null incoming team key must already exist in the initial teams, and
					// slots are not merged during the mulligan.
					this.initialTeams[keyValuePair.Key].UpdateFromGamerBattleTeam(keyValuePair.Value, false);
				}
			}
		}

        /// <summary>
        /// Empty hook; BattlePvpState overrides it to read the turn and sudden death.
        /// </summary>
        public virtual void ProcessRoundReadyGamerBattleSession(IGamerBattleSession gamerBattleSession)
		{
		}

		public void ProcessTeamNames(Dictionary<string, IGamerBattleTeam> teams, string currentGamerId)
		{
			// The enemy is the first team whose key differs from the current gamer id. If there is
			// none, the default pair gives the enemy a null name.
			KeyValuePair<string, IGamerBattleTeam> keyValuePair = (from x in teams
            where !x.Key.Equals(currentGamerId)
            select x).FirstOrDefault<KeyValuePair<string, IGamerBattleTeam>>();
			this.teamNames.Add(BattleConstants.Team.Player, currentGamerId);
			this.teamNames.Add(BattleConstants.Team.Enemy, keyValuePair.Key);
		}

		public virtual void UpdateBattleState(IGamerBattleSessionLong gamerBattleSession)
		{
			// Copies only the identity, round, attacker and winner; round contents go through
			// UpdateCurrentBattleRoundState.
			this.Id = gamerBattleSession.Id;
			this.ServerRound = gamerBattleSession.Round;
			this.Attacker = gamerBattleSession.Attacker;
			this.Winner = gamerBattleSession.Winner;
		}

		public virtual void UpdateCurrentBattleRoundState(IGamerBattleSessionLong gamerBattleSessionLong)
		{
			IBattleRoundState currentRoundState = this.GetCurrentRoundState();
			if (currentRoundState != null)
			{
				currentRoundState.UpdateWithGamerBattleSession(gamerBattleSessionLong);
			}
			// Captures need the side-to-gamer-id map, so they are skipped until ProcessTeamNames
			// has run.
			if (this.teamNames != null && this.teamNames.Count > 0)
			{
				this.SetTeamCapturedChars(gamerBattleSessionLong, BattleConstants.Team.Enemy);
				this.SetTeamCapturedChars(gamerBattleSessionLong, BattleConstants.Team.Player);
			}
		}

		protected void SetTeamCapturedChars(IGamerBattleSessionLong gamerBattleSessionLong, BattleConstants.Team team)
		{
			string gamerId = this.teamNames[team];
			this.captured[team] = gamerBattleSessionLong.GetCapturedCharacters(gamerId);
		}

		public BattleConstants.Team GetTeamType(string teamName)
		{
			// Returns None when the name matches neither side.
			BattleConstants.Team result = BattleConstants.Team.None;
			if (teamName.Equals(this.PlayerTeamName))
			{
				result = BattleConstants.Team.Player;
			}
			else if (teamName.Equals(this.EnemyTeamName))
			{
				result = BattleConstants.Team.Enemy;
			}
			return result;
		}

		public IGamerBattleTeam GetInitialBattleTeamWithType(BattleConstants.Team team)
		{
			// Returns null before initialization. After it, the side's gamer id must be a key of
			// the initial teams.
			if (this.BattleInitialized)
			{
				string key = this.GetTeamNameWithType(team);
				return this.initialTeams[key];
			}
			return null;
		}

		public IGamerBattleTeam GetCurrentBattleTeamWithType(BattleConstants.Team team)
		{
			return this.GetBattleTeamWithRound(team, this.CurrentRoundIndex);
		}

		public IGamerBattleTeam GetBattleTeamWithRound(BattleConstants.Team team, int roundIndex)
		{
			IGamerBattleTeam result = null;
			// Uses TryGetValue, so a missing round or team gives null instead of throwing.
			if (this.RoundExists(roundIndex))
			{
				this.GetRoundWithIndex(roundIndex).BattleTeams.TryGetValue(this.GetTeamNameWithType(team), out result);
			}
			return result;
		}

		public string GetTeamNameWithType(BattleConstants.Team team)
		{
			if (this.teamNames.ContainsKey(team))
			{
				return this.teamNames[team];
			}
			// An unmapped side gets an empty name, which matches no team key.
			return string.Empty;
		}

		public IGamerBattleSlot GetLastSelectedSlotByTeam(BattleConstants.Team team)
		{
			IGamerBattleTeam currentBattleTeamWithType = this.GetCurrentBattleTeamWithType(team);
			if (currentBattleTeamWithType == null)
			{
				return null;
			}
			return currentBattleTeamWithType.GetLastSlot();
		}

        public bool RoundExists(int roundIndex)
		{
			return this.roundStates.ContainsKey(roundIndex);
		}

		public IBattleRoundState GetCurrentRoundState()
		{
			if (!this.RoundExists(this.currentRound))
			{
				return null;
			}
			return this.roundStates[this.currentRound];
		}

		public IBattleRoundSelectionState GetCurrentRoundSelectionState()
		{
			if (!this.RoundExists(this.currentRound))
			{
				return null;
			}
			return this.GetCurrentRoundState().GetBattleRoundSelectionState();
		}

		public IGamerBattleSkillPoints GetCurrentSpellPoints()
		{
			if (!this.RoundExists(this.currentRound))
			{
				return null;
			}
			return this.GetCurrentRoundState().SpellPoints;
		}

		public IBattleRoundState GetRoundWithIndex(int roundIndex)
		{
			if (!this.RoundExists(roundIndex))
			{
				return null;
			}
			return this.roundStates[roundIndex];
		}

		public IBattleAction[] GetCurrentRoundActions()
		{
			IBattleRoundState battleRoundState = this.GetCurrentRoundState();
			if (battleRoundState != null)
			{
				return battleRoundState.BattleActions;
			}
			return null;
		}

		public int GetNumberOfAliveCharactersWithTeam(BattleConstants.Team team)
		{
			IGamerBattleTeam currentBattleTeamWithType = this.GetCurrentBattleTeamWithType(team);
			if (currentBattleTeamWithType != null)
			{
				return currentBattleTeamWithType.TotalAliveCharacters;
			}
			return 0;
		}

		public int GetAvailableHandCardsCountWithTeam(BattleConstants.Team team)
		{
			IGamerBattleTeam currentBattleTeamWithType = this.GetCurrentBattleTeamWithType(team);
			if (currentBattleTeamWithType != null)
			{
				return currentBattleTeamWithType.HandBattleCharacters.Values.Count;
			}
			return 0;
		}

		public BattleConstants.CaptureState CheckCapture(BattleConstants.Team team, int battleCharacterId)
		{
			Dictionary<int, IBattleCapture> dictionary;
			IBattleCapture battleCapture;
			// Any level may be missing or null, and any gap gives None. A found record gives
			// Success or Fail from its Success flag.
			if (this.captured != null && this.captured.TryGetValue(team, out dictionary) && dictionary != null && dictionary.TryGetValue(battleCharacterId, out battleCapture) && battleCapture != null)
			{
				if (battleCapture.Success)
				{
					return BattleConstants.CaptureState.Success;
				}
				return BattleConstants.CaptureState.Fail;
			}
			else
			{
				return BattleConstants.CaptureState.None;
			}
		}
	}
}
