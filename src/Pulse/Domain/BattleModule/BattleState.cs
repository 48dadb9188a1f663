/*
 * Tracks a whole battle: its id, round and attacker, the winner, the initial teams, which gamer id
 * plays the Player side and which the Enemy side, per-round state objects, and capture results per
 * team. ProcessInitialGamerBattleSession must run first, because it stores the initial teams and
 * fills the team-name map that most lookups depend on. A mulligan session may then update those
 * initial teams in place. Each AddNextRound creates the next round by copying the previous round's
 * teams, or the initial teams for round 1, and server sessions are then applied to the current
 * round through UpdateCurrentBattleRoundState and to battle fields through UpdateBattleState.
 * Lookups made before setup return null, an empty string or defaults rather than throwing, except
 * where noted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class BattleState : IBattleState
    {
        public string backgroundId;

        /// <summary>
        /// The field's PVE initializer is always replaced by this constructor argument.
        /// </summary>
        public BattleState(BattleConstants.BattleType battleType)
        {
            this.battleType = battleType;
        }

        public string Id { get; set; }

        /// <summary>
        /// The base class always reports -1 and discards writes; subclasses may override both.
        /// </summary>
        public virtual int Turn
        {
            get { return -1; }
            set { }
        }

        public int Round { get; set; }
        public string Attacker { get; set; }
        public string Winner { get; set; }

        /// <summary>
        /// The base class never reports sudden death; subclasses may override.
        /// </summary>
        public virtual bool IsCurrentRoundSuddenDeath
        {
            get { return false; }
        }

        public BattleConstants.BattleType BattleType
        {
            get { return battleType; }
        }

        public bool IsPvp
        {
            get { return (BattleType == BattleConstants.BattleType.PVP); }
        }

        public Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>> Captured
        {
            get { return captured; }
        }

        public bool HasBattleStarted
        {
            // currentRound starts at 0 and is raised by AddNextRound, so the battle counts as
            // started after the first AddNextRound.
            get { return (CurrentRoundIndex != 0); }
        }

        public int CurrentRoundIndex
        {
            get { return currentRound; }
        }

        public int TotalRounds
        {
            // Counts stored round states, which is separate from the currentRound counter.
            get { return roundStates.Count; }
        }

        public bool ArePlayerAndEnemyInSync
        {
            get
            {
                // Returns false when no current round exists, for example before the first
                // AddNextRound.
                IBattleRoundState roundState = GetCurrentRoundState();
                if (roundState != null)
                {
                    return roundState.ArePlayerAndEnemyInSync;
                }

                return false;
            }
        }

        public virtual bool IsBattleFinished
        {
            // Winner is written by UpdateBattleState or the public setter, so the battle counts as
            // finished once a session reports a non-empty winner.
            get { return !string.IsNullOrEmpty(Winner); }
        }

        public bool BattleInitialized
        {
            // ProcessInitialGamerBattleSession may replace initialTeams with the session's
            // dictionary, and teamNames is filled only by ProcessTeamNames, so both conditions are
            // checked.
            get { return (initialTeams != null && teamNames.Count > 0); }
        }

        public IGamerBattleTeam InitialPlayerTeam
        {
            get { return GetInitialBattleTeamWithType(BattleConstants.Team.Player); }
        }

        public IGamerBattleTeam InitialEnemyTeam
        {
            get { return GetInitialBattleTeamWithType(BattleConstants.Team.Enemy); }
        }

        public IGamerBattleTeam CurrentPlayerTeam
        {
            get { return GetCurrentBattleTeamWithType(BattleConstants.Team.Player); }
        }

        public IGamerBattleTeam CurrentEnemyTeam
        {
            get { return GetCurrentBattleTeamWithType(BattleConstants.Team.Enemy); }
        }

        public string PlayerTeamName
        {
            get { return GetTeamNameWithType(BattleConstants.Team.Player); }
        }

        public string EnemyTeamName
        {
            get { return GetTeamNameWithType(BattleConstants.Team.Enemy); }
        }
        
        public int[] PlayerHandBattleCharacterIds
        {
            get
            {
                IGamerBattleTeam team = InitialPlayerTeam;
                if (BattleInitialized && team != null)
                {
                    return team.Deck.HandCards;
                }

                // Before initialisation this returns five zeroed ids rather than null.
                return new int[5];  
               }
        }

        /// <summary>
        /// The counter is raised before the lookup, so round keys start at 1. On the first call
        /// currentRound goes from 0 to 1, round 0 does not exist, and the initial teams are copied.
        /// On the second call round 2 copies round 1's teams, including any server updates applied
        /// to them.
        /// </summary>
        public void AddNextRound()
        {
            ++currentRound;

            // If the round already exists, only the counter moves and the stored round is kept as
            // it is.
            if (roundStates.ContainsKey(currentRound))
            {
                return;
            }

            roundStates[currentRound] = new BattleRoundState();

            int roundIndex = currentRound - 1;

            Dictionary<string, IGamerBattleTeam> battleTeams;
            if (RoundExists(roundIndex))
            {
                battleTeams = GetRoundWithIndex(roundIndex).BattleTeams;
            }
            else
            {
                battleTeams = initialTeams;
            }

            roundStates[currentRound].InitializeTeams(battleTeams);
        }

        public virtual void ProcessInitialGamerBattleSession(IGamerBattleSession gamerBattleSession, string currentGamerId)
        {
            Id = gamerBattleSession.Id.ToString();
            Round = gamerBattleSession.Round;
            Attacker = gamerBattleSession.Attacker;
            // Stores the session's own dictionary, so a later mulligan updates these same team
            // objects.
            initialTeams = gamerBattleSession.BattleTeams;
            
            // ProcessTeamNames uses Dictionary.Add, so running this twice on one instance throws
            // ArgumentException for the duplicate team key.
            ProcessTeamNames(initialTeams, currentGamerId);
        }

        public virtual void ProcessMulliganGamerBattleSession(IGamerBattleSession gamerBattleSession)
        {
            // Updates the initial teams in place; a key missing from initialTeams throws, and null
            // entries are skipped.
            foreach(KeyValuePair<string, IGamerBattleTeam> keyAndValue in gamerBattleSession.BattleTeams)
            {
                if (keyAndValue.Value != null)
                {
                    initialTeams[keyAndValue.Key].UpdateFromGamerBattleTeam(keyAndValue.Value, false);
                }
            }
        }

        /// <summary>
        /// The base class does nothing here; it is a hook for subclasses.
        /// </summary>
        public virtual void ProcessRoundReadyGamerBattleSession(IGamerBattleSession gamerBattleSession)
        {
        }

        public void ProcessTeamNames(Dictionary<string, IGamerBattleTeam> teams, string currentGamerId)
        {
            // The enemy is the first key that differs from the current gamer id; for example, keys
            // "a" and "b" with current id "a" give enemy "b". If no such key exists,
            // FirstOrDefault returns a default pair, so the enemy name is null.
            var enemyTeam = teams.FirstOrDefault(x => !x.Key.Equals(currentGamerId));

            teamNames.Add(BattleConstants.Team.Player, currentGamerId);
            teamNames.Add(BattleConstants.Team.Enemy, enemyTeam.Key);
        }

        public virtual void UpdateBattleState(IGamerBattleSessionLong gamerBattleSession)
        {
            // Overwrites all four fields, Winner included, with whatever the session holds.
            Id = gamerBattleSession.Id;
            Round = gamerBattleSession.Round;
            Attacker = gamerBattleSession.Attacker;
            Winner = gamerBattleSession.Winner;
        }

        public virtual void UpdateCurrentBattleRoundState(IGamerBattleSessionLong gamerBattleSessionLong)
        {
            // With no current round the round data is dropped, but the capture results below are
            // still refreshed.
            IBattleRoundState battleRoundState = GetCurrentRoundState();
            if (battleRoundState != null)
            {
                battleRoundState.UpdateWithGamerBattleSession(gamerBattleSessionLong);
            }
            SetTeamCapturedChars(gamerBattleSessionLong, BattleConstants.Team.Enemy);
            SetTeamCapturedChars(gamerBattleSessionLong, BattleConstants.Team.Player);
        }

        protected void SetTeamCapturedChars(IGamerBattleSessionLong gamerBattleSessionLong, BattleConstants.Team team)
        {
            // The indexer throws KeyNotFoundException if ProcessTeamNames has not run yet. Each
            // call replaces the team's capture map with the session's result.
            var teamName        = teamNames[team];
            captured[team] = gamerBattleSessionLong.GetCapturedCharacters(teamName);
        }

        /// <summary>
        /// A null teamName throws on Equals; a name that matches neither side gives Team.None.
        /// </summary>
        public BattleConstants.Team GetTeamType(string teamName)
        {
            BattleConstants.Team team = BattleConstants.Team.None;

            if (teamName.Equals(PlayerTeamName))
            {
                team = BattleConstants.Team.Player;
            }
            else if (teamName.Equals(EnemyTeamName))
            {
                team = BattleConstants.Team.Enemy;
            }

            return team;
        }

        public IGamerBattleTeam GetInitialBattleTeamWithType(BattleConstants.Team team)
        {
            // Returns null before initialisation.
            if (BattleInitialized)
            {
                var teamName = GetTeamNameWithType(team);
                // Throws if the name is not a key.
                return initialTeams[teamName];
            }
            return null;
        }

        public IGamerBattleTeam GetCurrentBattleTeamWithType(BattleConstants.Team team)
        {
            // Round 0 is never stored, so this returns null before the first AddNextRound.
            return GetBattleTeamWithRound(team, CurrentRoundIndex);
        }

        public IGamerBattleTeam GetBattleTeamWithRound(BattleConstants.Team team, int roundIndex)
        {
            IGamerBattleTeam battleTeam = null;
            if (RoundExists(roundIndex))
            {
                // TryGetValue leaves battleTeam null when the team's name is not a key in that
                // round.
                GetRoundWithIndex(roundIndex).BattleTeams.TryGetValue(GetTeamNameWithType(team), out battleTeam); 
            }
            return battleTeam;
        }

        public string GetTeamNameWithType(BattleConstants.Team team)
        {
            if (teamNames.ContainsKey(team))
            {
                return teamNames[team];
            }
            return string.Empty;
        }

        public IGamerBattleSlot GetLastSelectedSlotByTeam(BattleConstants.Team team)
        {
            IGamerBattleTeam battleTeam = GetCurrentBattleTeamWithType(team);
            if (battleTeam == null)
            {
                return null;
            }

            // Returns null when the current round or its team is missing.
            return battleTeam.GetLastSlot();
        }

        public bool RoundExists(int roundIndex)
        {
            return roundStates.ContainsKey(roundIndex);
        }

        public IBattleRoundState GetCurrentRoundState()
        {
            if (!RoundExists(currentRound))
            {
                return null;
            }
            return roundStates[currentRound];
        }

        public IBattleRoundSelectionState GetCurrentRoundSelectionState()
        {
            if (!RoundExists(currentRound))
            {
                return null;
            }
            // The existence check above guarantees GetCurrentRoundState is non-null here.
            return GetCurrentRoundState().GetBattleRoundSelectionState();
        }

        public IBattleRoundState GetRoundWithIndex(int roundIndex)
        {
            if (!RoundExists(roundIndex))
            {
                return null;
            }
            return roundStates[roundIndex];
        }

        public virtual bool AreCurrentRoundResultsAvailable()
        {
            // True once the current round holds battle actions.
            return (GetCurrentRoundActions() != null);
        }

        public IBattleAction[] GetCurrentRoundActions()
        {
            IBattleRoundState roundState = GetCurrentRoundState();
            if (roundState != null)
            {
                return roundState.BattleActions;
            }

            return null;
        }

        /// <summary>
        /// OnGoing until a Winner is set, whether or not a current round exists; then the winning
        /// side.
        /// </summary>
        public BattleConstants.BattleProgress GetBattleProgress()
        {
            IBattleRoundState roundState = GetCurrentRoundState();
            if (roundState != null && !IsBattleFinished)
            {
                return BattleConstants.BattleProgress.OnGoing;
            }

            if (!IsBattleFinished)
            {
                return BattleConstants.BattleProgress.OnGoing;
            }

            // Check if player or enemy wins
            if (Winner == PlayerTeamName)
            {
                return BattleConstants.BattleProgress.Win_Player;
            }

            return BattleConstants.BattleProgress.Win_Opponent;
        }

        public int GetNumberOfAliveCharacters(BattleConstants.Team team)
        {
            // Counts come from the initial team, not from the current round's copy.
            IGamerBattleTeam battleTeam = GetInitialBattleTeamWithType(team);
            if (battleTeam != null)
            {
                return battleTeam.TotalAliveCharacters;
            }

            return 0;
        }

        public bool HasMoreBattle()
        {
            var hasMoreBattle = false;

            return hasMoreBattle;
        }

        public BattleConstants.CaptureState CheckCapture(BattleConstants.Team team, int battleCharacterId)
        {
            Dictionary<int, IBattleCapture> battleCaptureDict;
            IBattleCapture battleCapture;

            // captured is protected, so a subclass can set it to null; this guard covers that
            // case.
            if (this.captured == null)
            {
                return BattleConstants.CaptureState.None;
            }

            // Success or Fail is returned only when the team map and an entry for this character
            // id both exist and are non-null; for example, an Enemy entry for id 7 with Success
            // false gives Fail, and a missing entry gives None.
            if (this.captured.TryGetValue(team, out battleCaptureDict) &&
                battleCaptureDict != null && battleCaptureDict.TryGetValue(battleCharacterId, out battleCapture) &&
                battleCapture != null)
            {
                if (battleCapture.Success)
                {
                    return BattleConstants.CaptureState.Success;
                }

                return BattleConstants.CaptureState.Fail;
            }

            return BattleConstants.CaptureState.None;
        }

        /// <summary>
        /// Zero means no round has been added yet.
        /// </summary>
        protected int                                                currentRound;
        protected BattleConstants.BattleType                         battleType = BattleConstants.BattleType.PVE;
        /// <summary>
        /// Keyed by the 1-based round number assigned in AddNextRound.
        /// </summary>
        protected Dictionary<int, IBattleRoundState>                 roundStates = new Dictionary<int, IBattleRoundState>();
        protected Dictionary<string, IGamerBattleTeam>               initialTeams = new Dictionary<string, IGamerBattleTeam>();
        protected Dictionary<BattleConstants.Team, string>           teamNames = new Dictionary<BattleConstants.Team, string>();
        /// <summary>
        /// Each team's entry is replaced on every UpdateCurrentBattleRoundState.
        /// </summary>
        protected Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>> captured = new Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>>();
    }
}
