/*
 * A session buff identified by buffId, with a float turnsRemaining and value, plus a method that
 * returns its icon path.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface ISessionBattleBuff
    {
        #region properties
        int buffId { get; set; }
        float turnsRemaining { get; set; }
        float value { get; set; }
        #endregion

        #region other
        string GetIconPath();
        #endregion
    }
}
