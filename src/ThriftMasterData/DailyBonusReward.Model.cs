using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;

namespace ThriftMasterData
{
	public partial class DailyBonusReward : IDailyBonusReward {
		/// <summary>
		/// Every reward row sharing this day's RewardId.
		/// </summary>
		public List<IReward> Rewards
		{
			get { return DataModelService.GetListMasterDataModelWithPredicate<IReward>(x => x.RewardId == RewardId); }
		}
	}
}
