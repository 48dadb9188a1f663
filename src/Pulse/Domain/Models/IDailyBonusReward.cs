/*
 * Ties a reward to a campaign and day through CampaignId and Day. The single RewardId is settable,
 * while Rewards is a read-only list of IReward models.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.GamerModule.Services;
using BridaFen.Pulse.Domain.GamerModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.GamerModule;
namespace BridaFen.Pulse.Domain.Models {
  public interface IDailyBonusReward : IDataModel, IMasterDataModel {
    long Id { get; set; }
    long CampaignId { get; set; }
    int Day { get; set; }
    long RewardId { get; set; }
    bool Featured { get; set; }
    List<IReward> Rewards { get; }
  }
}
