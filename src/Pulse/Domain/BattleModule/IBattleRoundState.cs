/*
 * State of one battle round: string-keyed teams, the round's actions, skill points, a deck
 * snapshot and the per-round selection record. It can be refreshed from an
 * IGamerBattleSessionLong. It repeats the selection methods of IBattleRoundSelectionState, and it
 * can return or replace that selection instance.
 */
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Responses;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleRoundState
    {
        #region properties
        Dictionary<string, IGamerBattleTeam> BattleTeams { get; set; }

        IBattleAction[] BattleActions { get; set; }
        IGamerBattleSkillPoints SpellPoints { get; set; }
        /// <summary>
        /// DeckSnapshot is keyed by string, like BattleTeams. IBattleRepository exposes a per-team
        /// deck snapshot through GetCurrentDeckSnapshotWithTeamType.
        /// </summary>
        Dictionary<string, IGamerStageDeck> DeckSnapshot { get; set; }

        bool ArePlayerAndEnemyInSync { get; }
        #endregion

        #region other
        void UpdateWithGamerBattleSession(IGamerBattleSessionLong gamerBattleSession);
        bool IsRoundComplete { get; }
        void InitializeTeams(Dictionary<string, IGamerBattleTeam> battleTeams);
        bool IsPlayerSelectionFinished { get; }
        IBattleRoundSelectionState GetBattleRoundSelectionState();
        void SetBattleRoundSelectionState(IBattleRoundSelectionState battleRoundSelectionState);
        int GetLastPlayerSelection();
        bool GetLastPlayerSkillSelection();
        int GetLastOpponentSelection();
        bool GetLastOpponentSkillSelection();
        void AddPlayerSelection(int unitSelection, bool skillSelection);
        void AddOpponentSelection(int unitSelection, bool skillSelection);
        int GetPlayerActionCount();
        int GetPlayerSkillCount();
        int GetEnemyActionCount();
        int GetEnemySkillCount();
        #endregion
    }
}
