/*
 * Holds previous and current skill points per round. The three checks take no parameters, so any
 * comparison they make can only use the instance's own state.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleSkillPoints
    {
        #region properties
        int previousSkillPointsPerRound { get; set; }
        int currentSkillPointsPerRound { get; set; }
        #endregion

        #region other
        bool ArePointValuesEqual();
        bool IsIncrease();
        bool IsDecrease();
        #endregion
    }
}
