/*
 * Holds the state of one battle round: the teams as they stand in that round, the server's battle
 * actions and a deck snapshot. It also owns a selection-state object, created in the constructor,
 * to which every selection, count and "last selection" member delegates. Teams are first seeded
 * through InitializeTeams and later refreshed from server sessions through
 * UpdateWithGamerBattleSession. Once a session supplies non-null battle actions, the round counts
 * as complete and later sessions are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.GamerModule;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public class BattleRoundState : IBattleRoundState
    {
        public BattleRoundState()
        {
            // This is the only place the selection state is assigned, so the delegating members
            // never see a null field.
            battleRoundSelectionState = new BattleRoundSelectionState();
        }

        public Dictionary<string, IGamerBattleTeam> BattleTeams { get; set; }
        public IBattleAction[] BattleActions { get; set; }
        public Dictionary<string, IGamerStageDeck> DeckSnapshot { get; set; }

        public bool ArePlayerAndEnemyInSync
        {
            // The sides are in sync when they have equal numbers of unit picks and of skill picks;
            // for example, player 2 units and 1 skill against enemy 2 and 1 is true, while 3 and 1
            // against 2 and 1 is false.
            get { return (battleRoundSelectionState.PlayerUnitSelection.Count == battleRoundSelectionState.EnemyUnitSelection.Count && battleRoundSelectionState.PlayerSkillSelection.Count == battleRoundSelectionState.EnemySkillSelection.Count); }
        }

        public bool IsPlayerSelectionFinished
        {
            // The test is equality, so it is true at exactly three player unit selections.
            get { return battleRoundSelectionState.PlayerUnitSelection.Count == 3; }
        }

        public bool IsRoundComplete
        {
            // BattleActions is assigned in UpdateWithGamerBattleSession or through the public
            // setter, so a round stays incomplete until a session brings non-null actions.
            get { return (BattleActions != null); }
        }

        public void InitializeTeams(Dictionary<string, IGamerBattleTeam> battleTeams)
        {
            // Builds a new GamerBattleTeam for every key instead of storing the passed team
            // objects; a key whose value is null still gets a default team that is never updated.
            BattleTeams = new Dictionary<string, IGamerBattleTeam>();
            foreach (KeyValuePair<string, IGamerBattleTeam> keyAndValue in battleTeams)
            {
                BattleTeams.Add(keyAndValue.Key, new GamerBattleTeam());

                if (keyAndValue.Value != null)
                {
                    BattleTeams[keyAndValue.Key].UpdateFromGamerBattleTeam(keyAndValue.Value, false);
                }
            }
        }

        public void UpdateWithGamerBattleSession(IGamerBattleSessionLong gamerBattleSession)
        {
            // A session whose BattleActions is null leaves the round open, so updates keep
            // arriving until the first session that carries actions freezes the round.
            if (IsRoundComplete)
            {
                return;
            }

            BattleActions = gamerBattleSession.BattleActions;
            DeckSnapshot = gamerBattleSession.DeckSnapshot;

            // The indexer requires each session key to have been set up by InitializeTeams; an
            // unknown key throws KeyNotFoundException, while null team entries are skipped.
            foreach (KeyValuePair<string, IGamerBattleTeam> keyAndValue in gamerBattleSession.BattleTeams)
            {
                if (keyAndValue.Value != null)
                {
                    // The slot flag is true only when the incoming team carries at least one slot.
                    bool updateSlots = (keyAndValue.Value.Slots.Length > 0);
                    BattleTeams[keyAndValue.Key].UpdateFromGamerBattleTeam(keyAndValue.Value, updateSlots);
                }
            }
        }

        public IBattleRoundSelectionState GetBattleRoundSelectionState()
        {
            return battleRoundSelectionState;
        }

        public int GetLastPlayerSelection()
        {
            return battleRoundSelectionState.GetLastPlayerSelection();
        }

        public bool GetLastPlayerSkillSelection()
        {
            return battleRoundSelectionState.GetLastPlayerSkillSelection();
        }

        public int GetLastOpponentSelection()
        {
            return battleRoundSelectionState.GetLastOpponentSelection();
        }

        public bool GetLastOpponentSkillSelection()
        {
            return battleRoundSelectionState.GetLastOpponentSkillSelection();
        }

        public void AddPlayerSelection(int unitSelection, bool skillSelection)
        {
            battleRoundSelectionState.AddPlayerSelection(unitSelection, skillSelection);
        }

        public void AddOpponentSelection(int unitSelection, bool skillSelection)
        {
            battleRoundSelectionState.AddOpponentSelection(unitSelection, skillSelection);
        }

        public int GetPlayerActionCount()
        {
            return battleRoundSelectionState.GetPlayerActionCount();
        }

        public int GetPlayerSkillCount()
        {
            return battleRoundSelectionState.GetPlayerSkillCount();
        }

        public int GetEnemyActionCount()
        {
            return battleRoundSelectionState.GetEnemyActionCount();
        }

        public int GetEnemySkillCount()
        {
            return battleRoundSelectionState.GetEnemySkillCount();
        }

        private IBattleRoundSelectionState battleRoundSelectionState;
    }
}
