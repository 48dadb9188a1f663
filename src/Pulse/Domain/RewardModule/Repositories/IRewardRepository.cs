/*
 * Reward lookups: the full reward list, or the list of rewards under one reward id.
 */
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RewardModule.Repositories
{
    public interface IRewardRepository
    {
        List<IReward> GetRewardList();
        List<IReward> GetRewardListById(long rewardId);
    }
}
