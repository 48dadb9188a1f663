/*
 * One character's stage-clear entry: a level-up flag plus Before and After stat snapshots.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageCharacter {

    long Id { get; set; }

    bool IsLevelup { get; set; }

    IClearStageCharacterState Before { get; set; }

    IClearStageCharacterState After { get; set; }

  }

}
