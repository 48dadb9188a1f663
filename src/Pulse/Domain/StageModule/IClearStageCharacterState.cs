/*
 * Snapshot of one character's level, level cap, experience and combat stats, used for both
 * IClearStageCharacter.Before and IClearStageCharacter.After.
 */
namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageCharacterState {

    int Level { get; set; }

    int LevelLimit { get; set; }

    int Xp { get; set; }

    int Hp { get; set; }

    int Attack { get; set; }

    int Defense { get; set; }

    int MagicAttack { get; set; }

    int MagicDefense { get; set; }

    int Speed { get; set; }

  }

}
