/*
 * Holds a PvP battle's end result; PvpEndResult can be replaced, while HasEndResult is read-only.
 */
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattlePvpState
    {
        #region properties
        IPvpEndResult PvpEndResult { get; set; }
        bool HasEndResult { get; }
        #endregion
    }
}
