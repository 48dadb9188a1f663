/*
 * An amount plus a float multiplier; IClearStageEvent uses it for both Gold and Xp.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageItem {

    int Amount { get; set; }

    float Multi { get; set; }

  }

}
