/*
 * Holds a PvP session and finds a gamer's enemy channel.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpBattleSession
    {
        IPvpSession PvpSession { get; set; }
        IPvpChannel GetEnemyChannel(long gamerId);
    }
}
