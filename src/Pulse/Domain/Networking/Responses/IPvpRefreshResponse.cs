/*
 * Carries season results from a PvP refresh and whether the season ended.
 */
using BridaFen.Pulse.Domain.PvpModule;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IPvpRefreshResponse
    {
        IPvpSeasonResult[] SeasonResult { get; set; }
        bool IsSeasonEnd { get; }
    }
}
