/*
 * A PvP battle character that adds no members to GamerBattleCharacter, only the PvP interface.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpBattleCharacter : BattleModule.GamerBattleCharacter, BattleModule.IGamerBattleCharacter, GamerModule.IGamerStageCharacter, IPvpBattleCharacter
    {
        public PvpBattleCharacter ()
        {
        }
    }
}
