/*
 * Stage event payload carrying a single class boost identifier.
 */
namespace BridaFen.Pulse.Domain.StageModule {
  using BridaFen.Pulse.Domain.Models;

  public interface IClassBoostEvent {
    long ClassBoostID { get; set; }
  }
}
