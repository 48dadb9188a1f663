/*
 * Reward cut-in payload listing reward descriptions rather than reward results.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  using BridaFen.Pulse.Domain.Models;
  using BridaFen.Pulse.Domain.RewardsModule;

  public interface IRewardCutinStageEvent {

    IRewardDescription[] Rewards { get; set; }

  }

}
