/*
 * Pairs a string key with a float value for a buff effect.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IBuffPostEffect
    {
        #region properties
        string Key { get; set; }
        float Value { get; set; }
        #endregion
    }
}
