namespace BridaFen.Pulse.Domain.StageModule {

  /// <summary>
  /// Marks the start of a stage.
  /// </summary>
  public interface IStartStageEvent {
  }

}
