/*
 * A gamer's match outcome: points, tier, stars, gold, EP and a read-only rank-up flag; also a
 * reward cut-in event.
 */
using BridaFen.Pulse.Domain.StageModule;

namespace BridaFen.Pulse.Domain.PvpModule
{
    public interface IPvpResultGamer : IRewardCutinStageEvent
    {
        IPvpResultPoint Point { get; set; }
        IPvpResultTier Tier { get; set; }
        IClearStageStar Stars { get; set; }
        IClearStageItem Gold { get; set; }
        IPvpResultEp Ep { get; set; }

        bool RankUp { get; }
    }
}
