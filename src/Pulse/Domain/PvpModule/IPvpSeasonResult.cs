/*
 * Season result: season and tier ids, read-only point and bonus; also a reward cut-in event.
 */
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpSeasonResult : IRewardCutinStageEvent
    {
        int SeasonId { get; set; }
        int TierId { get; set; }

        int Point { get; }
        int Bonus { get; }
    }
}
