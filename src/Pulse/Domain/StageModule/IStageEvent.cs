/*
 * Stage event wrapper with a settable int type and a read-only enum StageEventType. Contents is
 * held as object and retrieved through GetContents<T>.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  using BridaFen.Pulse.Domain.StageModule.Constants;

  public interface IStageEvent {

    int stageEventType { get; set; }

    StageConstants.StageEventType StageEventType { get; }

    object Contents { get; set; }

    T GetContents<T>();
  }

}
