/*
 * Describes a banner record with a file path, a destination and a StartAt/EndAt pair stored as
 * ints. The reward-and-boost members are read-only: a string, its enum view, an id, and a PvE
 * event reward model and a PvP season model.
 */
using System;

using UnityEngine;

using BridaFen.Pulse.Domain.BannerModule.Constants;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.Models {
  public interface IBanner : IDataModel, IMasterDataModel {
    long Id { get; set; }
    string Filepath { get; set; }
    string Type { get; set; }
    string Destination { get; set; }
    string RewardAndBoostType { get; }
    BannerConstants.BannerRewardAndBoostType RewardAndBoostTypeEnum { get; }

    long RewardAndBoostId { get; }
    IEventReward PveEventReward { get; }
    IPvpSeason PvpEventReward { get; }
    int StartAt { get; set; }
    int EndAt { get; set; }
    string SceneModel { get; set; }
  }
}
