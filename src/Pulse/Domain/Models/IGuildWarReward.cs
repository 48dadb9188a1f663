/*
 * Links a RewardStructureId and an EpRequired amount to a RewardId.
 */
using BridaFen.Pulse.Domain.Models;
namespace BridaFen.Pulse.Domain.Models {
  public interface IGuildWarReward : IDataModel, IMasterDataModel {
    long RewardStructureId { get; set; }
    long EpRequired { get; set; }
    long RewardId { get; set; }
  }
}
