/*
 * Tracks the choices made in one round as four parallel lists, holding unit picks and skill flags
 * for the player and for the enemy.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleRoundSelectionState
    {
        List<int> PlayerUnitSelection { get; set; }
        List<bool> PlayerSkillSelection { get; set; }
        List<int> EnemyUnitSelection { get; set; }
        List<bool> EnemySkillSelection { get; set; }
        int GetLastPlayerSelection();
        bool GetLastPlayerSkillSelection();
        int GetLastOpponentSelection();
        bool GetLastOpponentSkillSelection();
        /// <summary>
        /// Each Add call takes a unit and its skill flag together. The lists themselves are
        /// settable, so a caller can also replace them wholesale.
        /// </summary>
        void AddPlayerSelection(int unitSelection, bool skillSelection);
        void AddOpponentSelection(int unitSelection, bool skillSelection);
        int GetPlayerActionCount();
        int GetPlayerSkillCount();
        int GetEnemyActionCount();
        int GetEnemySkillCount();
    }
}
