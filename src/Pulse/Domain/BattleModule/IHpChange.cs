/*
 * HP change with settable fromAbs and toAbs values and a read-only Damage.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IHpChange
    {
        #region properties
        int fromAbs { get; set; }
        int toAbs { get; set; }
        int Damage { get; }
        #endregion
    }
}
