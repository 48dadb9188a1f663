/*
 * A team slot: which battle character fills it and whether its skill is enabled.
 */
namespace BridaFen.Pulse.Domain.BattleModule
{
    public interface IGamerBattleSlot
    {
        #region properties
        int BattleCharacterId { get; set; }
        bool SkillEnabled { get; set; }
        #endregion
    }
}
