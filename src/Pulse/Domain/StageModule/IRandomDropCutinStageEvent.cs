/*
 * Random-drop cut-in payload with two separate reward result arrays, RandomDrop and
 * RandomDropExtra.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  using BridaFen.Pulse.Domain.RewardsModule;

  public interface IRandomDropCutinStageEvent {

    IRewardResult[] RandomDrop { get; set; }

    IRewardResult[] RandomDropExtra { get; set; }
  }

}
