/*
 * Adds the end-of-match result to a PvP battle session.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpBattleSessionLong : IPvpBattleSession
    {
        IPvpEndResult PvpEndResult { get; set; }
    }
}
