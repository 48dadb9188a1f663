/*
 * Stage-clear payload that bundles the clear flags, the star result, gold and experience amounts
 * with their multipliers, and the per-character changes.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.StageModule {

  public interface IClearStageEvent {

    IClearStageResult ClearStageResult { get; set; }

    int AltModeId { get; set; }

    IClearStageStar Stars { get; set; }

    IClearStageItem Gold { get; set; }

    IClearStageItem Xp { get; set; }

    IClearStageCharacter[] Chars { get; set; }

  }

}
