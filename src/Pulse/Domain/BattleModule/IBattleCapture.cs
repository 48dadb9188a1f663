/*
 * Records whether capturing the character given by CharId succeeded.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBattleCapture
    {
        #region properties
        long CharId { get; set; }
        bool Success { get; set; }
        #endregion
    }
}
