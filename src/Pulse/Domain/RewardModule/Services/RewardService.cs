using System;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.RewardModule.Repositories;

namespace BridaFen.Pulse.Domain.RewardModule.Services
{

    /// <summary>Implements features for reward service.</summary>
    public class RewardService : IRewardService
    {
        private IRewardRepository _repository;

        /// <summary>Create an instance of reward service.</summary>
        /// <param name="repository">Reward repository.</param>
        public RewardService(IRewardRepository repository)
        {
            // Fails at construction so later calls never hit a null repository.
            if (repository == null)
            {
                throw new ArgumentNullException("IRewardRepository == null");
            }

            _repository = repository;
        }

        /// <summary>Get reward.</summary>
        /// <returns>Reward.</returns>
        public List<IReward> GetRewardList()
        {
            return _repository.GetRewardList();
        }

        /// <summary>Get reward list from master data.  Returns an empty list if rewardId == 0.</summary>
        /// <param name="rewardId">Reward id.</param>
        /// <returns>Reward list.</returns>
        public List<IReward> GetRewardListById(long rewardId)
        {
            // NOTE: We currently have situations where we have a reward id, but no reward, so we should allow the service to return an empty list for us still!
            if (rewardId == 0)
            {
                // Zero is treated as "no reward", so the repository is not queried and callers
                // always get an empty list.
                return new List<IReward>();
            }

            return _repository.GetRewardListById(rewardId);
        }

        /// <summary>Gets the first element of the reward list from master data by id.</summary>
        /// <param name="rewardId">Reward id.</param>
        /// <returns>Reward.</returns>
        public IReward GetFirstRewardById(long rewardId)
        {
            // Goes through GetRewardListById so a rewardId of 0 also yields null here.
            List<IReward> rewardList = GetRewardListById(rewardId);

            // Null or empty both mean "no reward", so callers get null instead of an exception.
            if (rewardList == null || rewardList.Count == 0)
            {
                return null;
            }

            // When several rows share the id, only the first in master data order is returned.
            return rewardList[0];
        }
    }
}
