/*
 * Holds one battle round: its team snapshots, the actions, spell points and deck snapshot received
 * from the server, and the picks made by both sides. InitializeTeams seeds the teams as new team
 * objects, and session updates merge into them until the round's actions arrive. Selection calls
 * are forwarded to an IBattleRoundSelectionState, which SetBattleRoundSelectionState can replace.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	using System.Collections.Generic;
    using Networking.Responses;
    using GamerModule;

	public class BattleRoundState : IBattleRoundState
	{
		private IBattleRoundSelectionState battleRoundSelectionState;

		public BattleRoundState()
		{
			this.battleRoundSelectionState = new BattleRoundSelectionState();
		}

		public Dictionary<string, IGamerBattleTeam> BattleTeams { get; set; }

		public IBattleAction[] BattleActions { get; set; }

		public IGamerBattleSkillPoints SpellPoints { get; set; }

		public Dictionary<string, IGamerStageDeck> DeckSnapshot { get; set; }

		/// <summary>
		/// Compares both the unit counts and the skill counts, so the sides are in sync only when
		/// each has made the same number of picks.
		/// </summary>
		public bool ArePlayerAndEnemyInSync
		{
			get
			{
				return this.battleRoundSelectionState.PlayerUnitSelection.Count == this.battleRoundSelectionState.EnemyUnitSelection.Count && this.battleRoundSelectionState.PlayerSkillSelection.Count == this.battleRoundSelectionState.EnemySkillSelection.Count;
			}
		}

		public bool IsPlayerSelectionFinished
		{
			get
			{
				// Three unit picks complete the player's selection for a round.
				return this.battleRoundSelectionState.PlayerUnitSelection.Count == 3;
			}
		}

		public bool IsRoundComplete
		{
			get
			{
				// Once BattleActions is non-null, UpdateWithGamerBattleSession ignores every later
				// session, which freezes the round.
				return this.BattleActions != null;
			}
		}

		public void InitializeTeams(Dictionary<string, IGamerBattleTeam> battleTeams)
		{
			// A new dictionary is created on every call, so a null source leaves an empty team set
			// rather than null.
			this.BattleTeams = new Dictionary<string, IGamerBattleTeam>();
			if (battleTeams == null)
			{
				return;
			}
			foreach (KeyValuePair<string, IGamerBattleTeam> keyValuePair in battleTeams)
			{
				// Each team is a new GamerBattleTeam filled from the source without slots, so the
				// round holds its own team objects rather than the previous round's. A null source
				// team leaves the new one unfilled.
				this.BattleTeams.Add(keyValuePair.Key, new GamerBattleTeam());
				this.UpdateFromGamerBattleTeam(this.BattleTeams[keyValuePair.Key], keyValuePair.Value, false);
			}
		}

		private void UpdateFromGamerBattleTeam(IGamerBattleTeam currentGamerBattleTeam, IGamerBattleTeam newGamerBattleTeam, bool includeSlots)
		{
			if (newGamerBattleTeam == null)
			{
				return;
			}
			currentGamerBattleTeam.UpdateFromGamerBattleTeam(newGamerBattleTeam, includeSlots);
		}

		public void UpdateWithGamerBattleSession(IGamerBattleSessionLong gamerBattleSession)
		{
			if (gamerBattleSession == null)
			{
				return;
			}
			if (this.IsRoundComplete)
			{
				return;
			}
			// These values are copied even when the session's BattleActions is null. In that case
			// the round stays open and the next session overwrites them again.
			this.BattleActions = gamerBattleSession.BattleActions;
			this.SpellPoints = gamerBattleSession.SpellPoints;
			this.DeckSnapshot = gamerBattleSession.DeckSnapshot;
			if (this.BattleTeams == null || this.BattleTeams.Count == 0)
			{
				return;
			}
			foreach (KeyValuePair<string, IGamerBattleTeam> keyValuePair in gamerBattleSession.BattleTeams)
			{
				// Slots are merged only when the incoming team has at least one. Each session team
				// key is looked up directly in BattleTeams.
				this.UpdateFromGamerBattleTeam(this.BattleTeams[keyValuePair.Key], keyValuePair.Value, keyValuePair.Value != null && keyValuePair.Value.Slots.Length > 0);
			}
		}

		public void SetBattleRoundSelectionState(IBattleRoundSelectionState battleRoundSelectionState)
		{
			this.battleRoundSelectionState = battleRoundSelectionState;
		}

		public IBattleRoundSelectionState GetBattleRoundSelectionState()
		{
			return this.battleRoundSelectionState;
		}

		public int GetLastPlayerSelection()
		{
			return this.battleRoundSelectionState.GetLastPlayerSelection();
		}

		public bool GetLastPlayerSkillSelection()
		{
			return this.battleRoundSelectionState.GetLastPlayerSkillSelection();
		}

		public int GetLastOpponentSelection()
		{
			return this.battleRoundSelectionState.GetLastOpponentSelection();
		}

		public bool GetLastOpponentSkillSelection()
		{
			return this.battleRoundSelectionState.GetLastOpponentSkillSelection();
		}

		public void AddPlayerSelection(int unitSelection, bool skillSelection)
		{
			this.battleRoundSelectionState.AddPlayerSelection(unitSelection, skillSelection);
		}

		public void AddOpponentSelection(int unitSelection, bool skillSelection)
		{
			this.battleRoundSelectionState.AddOpponentSelection(unitSelection, skillSelection);
		}

		public int GetPlayerActionCount()
		{
			return this.battleRoundSelectionState.GetPlayerActionCount();
		}

		public int GetPlayerSkillCount()
		{
			return this.battleRoundSelectionState.GetPlayerSkillCount();
		}

		public int GetEnemyActionCount()
		{
			return this.battleRoundSelectionState.GetEnemyActionCount();
		}

		public int GetEnemySkillCount()
		{
			return this.battleRoundSelectionState.GetEnemySkillCount();
		}
	}
}
