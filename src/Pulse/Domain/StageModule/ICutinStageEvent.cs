/*
 * Cut-in stage event payload carrying a single integer CutinId.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface ICutinStageEvent {

    int CutinId { get; set; }

  }

}
