/*
 * One buff entry with a float value and an int life. It can look up an IBattleBuffEffect by effect
 * key, and it redeclares ToString.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleBuffEffect
    {
        #region properties
        float Value { get; set; }
        int Life { get; set; }
        #endregion

        #region other
        IBattleBuffEffect GetEffectWithKey(string effectKey);
        string ToString();
        #endregion
    }
}
