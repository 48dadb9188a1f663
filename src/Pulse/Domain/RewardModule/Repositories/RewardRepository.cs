using System.Collections.Generic;
using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.RewardModule.Repositories
{

    /// <summary>Implements access to reward data.</summary>
    public class RewardRepository : IRewardRepository
    {
        /// <summary>Master data service.</summary>
        private IDataModelService _dataModelService;

        /// <summary>Create an instance of reward data repository.</summary>
        /// <param name="dataModelService">Master data model service.</param>
        public RewardRepository(IDataModelService dataModelService)
        {
            _dataModelService = dataModelService;
        }

        /// <summary>Get reward list from master data.</summary>
        /// <returns>Reward list.</returns>
        public List<IReward> GetRewardList()
        {
            // Returns whatever the master data service returns, with no copy or filtering.
            List<IReward> rewardList = _dataModelService.GetListMasterDataModel<IReward>();

            return rewardList;
        }

        /// <summary>Get reward list from master data by id.</summary>
        /// <param name="rewardId">Reward id.</param>
        /// <returns>Reward list.</returns>
        public List<IReward> GetRewardListById(long rewardId)
        {
            // Several master data rows can share one RewardId, so this returns a list, possibly
            // empty.
            return _dataModelService.GetListMasterDataModelWithPredicate<IReward>(x => x.RewardId == rewardId);
        }
    }
}
