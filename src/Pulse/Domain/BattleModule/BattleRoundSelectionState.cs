/*
 * Records each side's choices in parallel lists, one unit index and one skill flag per action,
 * added together by AddPlayerSelection and AddOpponentSelection. The GetLast methods read the
 * newest entry of one list through GetSelectionByListAndIndex, using its count minus one as the
 * index.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
	public class BattleRoundSelectionState : IBattleRoundSelectionState
	{
		public BattleRoundSelectionState()
		{
			PlayerUnitSelection = new List<int>();
			PlayerSkillSelection = new List<bool>();
			EnemyUnitSelection = new List<int>();
			EnemySkillSelection = new List<bool>();
		}

		public List<int> PlayerUnitSelection { get; set; }
		public List<bool> PlayerSkillSelection { get; set; }
		public List<int> EnemyUnitSelection { get; set; }
		public List<bool> EnemySkillSelection { get; set; }

		private T GetSelectionByListAndIndex<T>(List<T> teamSelectionList, int selectionIndex)
		{
			// With an empty list the GetLast methods pass -1, which gives default(T): 0 for a unit
			// list and false for a skill list.
			if (selectionIndex < 0 || selectionIndex > teamSelectionList.Count)
			{
				return default(T);
			}
			return teamSelectionList[selectionIndex];
		}

		public int GetLastPlayerSelection()
		{
			return GetSelectionByListAndIndex (PlayerUnitSelection, (GetPlayerActionCount () - 1));
		}

		public bool GetLastPlayerSkillSelection()
		{
			return GetSelectionByListAndIndex (PlayerSkillSelection, (GetPlayerSkillCount () - 1));
		}

		public int GetLastOpponentSelection()
		{
			return GetSelectionByListAndIndex (EnemyUnitSelection, (GetEnemyActionCount() - 1));
		}

		public bool GetLastOpponentSkillSelection()
		{
			return GetSelectionByListAndIndex (EnemySkillSelection, (GetEnemySkillCount() - 1));
		}

		/// <summary>
		/// Appending to both lists together keeps the unit and skill counts equal, so the last unit
		/// and the last skill belong to the same action, as long as the lists are only changed
		/// through these methods.
		/// </summary>
		public void AddPlayerSelection(int unitSelection, bool skillSelection)
		{
			PlayerUnitSelection.Add (unitSelection);
			PlayerSkillSelection.Add (skillSelection);
		}

		public void AddOpponentSelection(int unitSelection, bool skillSelection)
		{
			EnemyUnitSelection.Add (unitSelection);
			EnemySkillSelection.Add (skillSelection);
		}

		public int GetPlayerActionCount()
		{
			return PlayerUnitSelection.Count;
		}

		public int GetPlayerSkillCount()
		{
			return PlayerSkillSelection.Count;
		}

		public int GetEnemyActionCount()
		{
			return EnemyUnitSelection.Count;
		}

		public int GetEnemySkillCount()
		{
			return EnemySkillSelection.Count;
		}
	}
}
