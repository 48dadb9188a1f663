/*
 * Battle view of a stage character. It adds string-keyed buff arrays and read-only state such as
 * death, HP percentage, whether it has buffs, and its total stats.
 */
using BridaFen.Pulse.Domain.GamerModule;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleCharacter : IGamerStageCharacter
    {
        #region properties
        Dictionary<string, IGamerBattleBuffEffect[]> GamerBattleBuffEffects { get; set; }
        bool IsDead { get; }
        float HpPercentage { get; }
        bool HasBuffs { get; }
        int TotalStats { get; }
        #endregion
    }
}
