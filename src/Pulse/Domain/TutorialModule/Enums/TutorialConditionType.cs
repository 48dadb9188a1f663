/*
 * Every member has an explicit value. None is -1 rather than 0, so default(TutorialConditionType)
 * is 0, which names no member.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Enums {
  // ReSharper disable UnusedMember.Global

  public enum TutorialConditionType {
    None = -1,
    SpecificScene = 1,
    TutorialStepFinished = 3,
    SkillReady = 10,
    CardEvolutionReady = 16,
    CardRebirthReady = 17,
    BattlePhase = 31,
    CardCaptured = 32,
    SpecificStage = 33,
    SpecificStageMap = 34,
    DifficultyUnlocked = 35,
    StageComplete = 36,
    PlayerInGuild = 37,
    CardDetailsTab = 38,
    AlwaysTrue = 99
  }
}
