/*
 * Records the unit picks and skill flags of the player and the enemy in one round, as four
 * append-only lists. Each Add call pushes one unit and one skill flag for the same side. The
 * GetLast methods read the newest entry, using the matching count minus one as the index.
 */
namespace BridaFen.Pulse.Domain.BattleModule.Aggregates
{
	using System.Collections.Generic;

	public class BattleRoundSelectionState : IBattleRoundSelectionState
	{
		public BattleRoundSelectionState()
		{
            this.PlayerUnitSelection = new List<int>();
            this.PlayerSkillSelection = new List<bool>();
			this.EnemyUnitSelection = new List<int>();
            this.EnemySkillSelection = new List<bool>();
		}

		public List<int> PlayerUnitSelection { get; set; }

		public List<bool> PlayerSkillSelection { get; set; }

		public List<int> EnemyUnitSelection { get; set; }

		public List<bool> EnemySkillSelection { get; set; }

		/// <summary>
		/// Callers pass a count minus one, so an empty list gives -1 and this returns default: 0
		/// for a unit and false for a skill.
		/// </summary>
		private T GetSelectionByListAndIndex<T>(List<T> teamSelectionList, int selectionIndex)
		{
			if (selectionIndex < 0 || selectionIndex > teamSelectionList.Count)
			{
				return default(T);
			}
			return teamSelectionList[selectionIndex];
		}

		public int GetLastPlayerSelection()
		{
			return this.GetSelectionByListAndIndex<int>(this.PlayerUnitSelection, this.GetPlayerActionCount() - 1);
		}

		public bool GetLastPlayerSkillSelection()
		{
			return this.GetSelectionByListAndIndex<bool>(this.PlayerSkillSelection, this.GetPlayerSkillCount() - 1);
		}

		public int GetLastOpponentSelection()
		{
			return this.GetSelectionByListAndIndex<int>(this.EnemyUnitSelection, this.GetEnemyActionCount() - 1);
		}

		public bool GetLastOpponentSkillSelection()
		{
			return this.GetSelectionByListAndIndex<bool>(this.EnemySkillSelection, this.GetEnemySkillCount() - 1);
		}

		/// <summary>
		/// Appending both values together keeps one side's unit and skill lists the same length.
		/// </summary>
		public void AddPlayerSelection(int unitSelection, bool skillSelection)
		{
			this.PlayerUnitSelection.Add(unitSelection);
			this.PlayerSkillSelection.Add(skillSelection);
		}

		public void AddOpponentSelection(int unitSelection, bool skillSelection)
		{
			this.EnemyUnitSelection.Add(unitSelection);
			this.EnemySkillSelection.Add(skillSelection);
		}

		public int GetPlayerActionCount()
		{
			return this.PlayerUnitSelection.Count;
		}

		public int GetPlayerSkillCount()
		{
			return this.PlayerSkillSelection.Count;
		}

		public int GetEnemyActionCount()
		{
			return this.EnemyUnitSelection.Count;
		}

		public int GetEnemySkillCount()
		{
			return this.EnemySkillSelection.Count;
		}
	}
}
