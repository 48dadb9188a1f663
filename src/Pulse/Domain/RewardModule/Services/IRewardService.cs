/*
 * Mirrors IRewardRepository and adds GetFirstRewardById, a single-reward shortcut over the list
 * for an id.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RewardModule.Services
{
    public interface IRewardService
    {
        List<IReward> GetRewardList();
        List<IReward> GetRewardListById(long rewardId);
        IReward GetFirstRewardById(long rewardId);
    }
}
