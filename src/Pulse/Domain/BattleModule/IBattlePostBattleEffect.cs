/*
 * Groups the action effects applied to one target, which is given by a string and an index.
 */
using System;

namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattlePostBattleEffect
    {
        #region properties
        string Target { get; set; }
        int Index { get; set; }
        IBattleActionEffect[] Effects { get; set; }
        #endregion
    }
}
