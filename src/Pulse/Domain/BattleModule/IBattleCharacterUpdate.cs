/*
 * Settable snapshot of one battle character's stats, skill cooldown and session buffs. The
 * character is identified by an int Id, a UUID and a characterId.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleCharacterUpdate
    {
        #region properties
        int Id { get; set; }
        string UUID { get; set; }
        long characterId { get; set; }
        int HpMax { get; set; }
        int HpCurrent { get; set; }
        int Attack { get; set; }
        int Defense { get; set; }
        int Wisdom { get; set; }
        int SkillCooldown { get; set; }
        List<ISessionBattleBuff> BattleBuffs { get; set; }
        #endregion
    }
}
