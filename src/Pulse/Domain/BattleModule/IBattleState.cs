/*
 * Whole-battle state: identity, turn and round counters, attacker and winner, battle type,
 * captures and round states. Session data comes in through the Process...GamerBattleSession
 * methods and the Update... methods. Callers then read teams, rounds, actions and counts by team
 * type or by round index. ServerRound and ClientRound are separate counters, and
 * SyncClientRoundIndex and AddNextRound sit alongside them.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleState
    {
        #region properties
        string Id { get; set; }
        int Turn { get; set; }
        int ServerRound { get; set; }
        int ClientRound { get; set; }

        string Attacker { get; set; }
        string Winner { get; set; }
        bool IsTutorial { get; set; }
        BattleConstants.BattleType BattleType { get; }
        bool IsPvp { get; }

        /// <summary>
        /// Captured is keyed first by team and then by an int, and each entry is an IBattleCapture
        /// holding a character id and a success flag.
        /// </summary>
        Dictionary<BattleConstants.Team, Dictionary<int, IBattleCapture>> Captured { get; set; }
        int CurrentRoundIndex { get; }
        bool IsCurrentRoundSuddenDeath { get; }
        bool HasBattleStarted { get; }
        int TotalRounds { get; }
        bool ArePlayerAndEnemyInSync { get; }
        bool IsRoundFinished { get; }
        bool IsBattleFinished { get; }
        bool BattleInitialized { get; }
        IGamerBattleTeam InitialPlayerTeam { get; }
        IGamerBattleTeam InitialEnemyTeam { get; }
        IGamerBattleTeam CurrentPlayerTeam { get; }
        IGamerBattleTeam CurrentEnemyTeam { get; }
        string PlayerTeamName { get; }
        string EnemyTeamName { get; }
        int[] PlayerHandBattleCharacterIds { get; }
        #endregion

        #region other
        void AddNextRound();
        void SyncClientRoundIndex();
        /// <summary>
        /// The initial-session method and ProcessTeamNames both take the current gamer id alongside
        /// the session or the string-keyed teams.
        /// </summary>
        void ProcessInitialGamerBattleSession(IGamerBattleSession gamerBattleSession, string currentGamerId);
        void ProcessMulliganGamerBattleSession(IGamerBattleSession gamerBattleSession);
        void ProcessRoundReadyGamerBattleSession(IGamerBattleSession gamerBattleSession);
        void ProcessTeamNames(Dictionary<string, IGamerBattleTeam> teams, string currentGamerId);
        void UpdateBattleState(IGamerBattleSessionLong gamerBattleSession);
        void UpdateCurrentBattleRoundState(IGamerBattleSessionLong gamerBattleSessionLong);
        /// <summary>
        /// GetTeamType goes from a team name string to the Team enum, and GetTeamNameWithType goes
        /// from Team to a string.
        /// </summary>
        BattleConstants.Team GetTeamType(string teamName);
        IGamerBattleTeam GetInitialBattleTeamWithType(BattleConstants.Team team);
        IGamerBattleTeam GetCurrentBattleTeamWithType(BattleConstants.Team team);
        /// <summary>
        /// Team lookups come in three forms: initial, current, and by an explicit round index.
        /// RoundExists takes the same int index as GetRoundWithIndex.
        /// </summary>
        IGamerBattleTeam GetBattleTeamWithRound(BattleConstants.Team team, int roundIndex);
        string GetTeamNameWithType(BattleConstants.Team team);
        IGamerBattleSlot GetLastSelectedSlotByTeam(BattleConstants.Team team);
        bool RoundExists(int roundIndex);
        IBattleRoundState GetCurrentRoundState();
        IBattleRoundSelectionState GetCurrentRoundSelectionState();
        IGamerBattleSkillPoints GetCurrentSpellPoints();
        IBattleRoundState GetRoundWithIndex(int roundIndex);
        IBattleAction[] GetCurrentRoundActions();
        int GetNumberOfAliveCharactersWithTeam(BattleConstants.Team team);
        int GetAvailableHandCardsCountWithTeam(BattleConstants.Team team);
        BattleConstants.CaptureState CheckCapture(BattleConstants.Team team, int battleCharacterId);
        #endregion
    }
}
