namespace BridaFen.Pulse.Domain.StageModule {

  /// <summary>
  /// Marks a failed stage.
  /// </summary>
  public interface IFailStageEvent {
  }

}
