/*
 * Implicit members count on from the previous explicit value: GoToScene is 2, PauseBattle 6,
 * DestroyGameObject 12 and MarkStepCompleted 21. No member is 0, so default(TutorialActionType)
 * names no member.
 */
namespace BridaFen.Pulse.Domain.TutorialModule.Enums {
  public enum TutorialActionType {
    // ReSharper disable once UnusedMember.Global
    Dialog = 1,
    GoToScene,
    PlayMovie,
    ForcedArrowPointer = 5,
    PauseBattle,
    ResumeBattle,
    OverrideFirstScene,
    DisplayNicknamePrompt = 11,
    DestroyGameObject,
    StartBattle = 14,
    WaitForInput,
    WaitForTime,
    WaitForBattlePhase,
    WaitForBattlePhaseEnd,
    WaitForCardDeath,
    WaitForCardCapture,
    MarkStepCompleted,
    None = 99
  }
}
