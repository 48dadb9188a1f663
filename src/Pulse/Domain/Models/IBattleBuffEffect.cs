/*
 * Describes a buff effect keyed by a string Key instead of a numeric Id. Outcome and duration
 * types are stored as settable ints with read-only enum views. The visual effect is reachable both
 * as VisualEffectId and as the IBattleVisualEffect model.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IBattleBuffEffect : IDataModel, ILocalizedDataModel, IMasterDataModel {
    string Key { get; set; }
    string LocalizedName { get; }
    bool Stackable { get; set; }
    long VisualEffectId { get; set; }
    int BuffClass { get; }
    int BuffOutcomeType { get; set; }
    int DurationType { get; set; }
    bool IsAutomatic { get; }
    BattleConstants.BattleBuffEffectOutcomeType BuffOutcomeTypeEnum { get; }
    BattleConstants.BattleBuffEffectDurationType BuffDurationTypeEnum { get; }
    IBattleVisualEffect BattleVisualEffect { get; }
  }
}
