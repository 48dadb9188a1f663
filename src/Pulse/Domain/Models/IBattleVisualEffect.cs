/*
 * Holds a battle visual effect's animation id, handler id and icon name; IBattleBuffEffect exposes
 * this type as BattleVisualEffect.
 */
using BridaFen.Pulse.Domain.BattleModule.Constants;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IBattleVisualEffect : IDataModel, IMasterDataModel {
    long Id { get; set; }
    int AnimationId { get; set; }
    long HandlerId { get; set; }
    string IconName { get; set; }
  }
}
