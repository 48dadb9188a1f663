/*
 * Tier change: old and new tier, and a season record flag.
 */
namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpResultTier
    {
        int Old { get; set; }
        int Now { get; set; }
        bool SeasonRecord { get; set; }
    }
}
