/*
 * Cut-in event for one character id; the int cutinType is settable and the enum CutinType is
 * read-only.
 */
namespace BridaFen.Pulse.Domain.StageModule {
  using Constants;

  public interface ICharacterCutinStageEvent {
    int cutinType { get; set; }
    StageConstants.StageEventCutinType CutinType { get; }
    long characterId { get; set; }
  }
}
