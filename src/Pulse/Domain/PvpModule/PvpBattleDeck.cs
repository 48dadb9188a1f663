/*
 * A PvP deck, which is GamerBattleDeck plus interfaces with no added members.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public class PvpBattleDeck : BattleModule.GamerBattleDeck, GamerModule.IGamerStageDeck, IPvpBattleDeck
    {
        public PvpBattleDeck ()
        {
        }

    }
}
