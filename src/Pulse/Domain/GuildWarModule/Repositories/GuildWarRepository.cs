/*
 * Serves guild war data from two sources: the event detail comes from the server through the
 * communication service, and the reward tiers come from master data held by the data model
 * service. GetSortedRewards orders a reward structure's tiers by EpRequired from highest to
 * lowest. The tier methods take that sorted list and a player's EP and find the tier reached, the
 * EP still missing for the next tier, and the reward attached to the tier. The tier lookups depend
 * on that descending order, so callers should pass the list that GetSortedRewards returns.
 */
using System;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.MasterDataModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.GuildWarModule.Repositories
{
	public class GuildWarRepository : IGuildWarRepository
	{
		#region Services
		
		private IServerCommunicationService _serverCommunicationService;
		
		private IDataModelService _dataModelService;
		
		#endregion

		public GuildWarRepository (IServerCommunicationService serverCommunicationService, IDataModelService dataModelService)
		{
			if (serverCommunicationService == null)
			{
				throw new ArgumentNullException("IServerCommunicationService == null");
			}
			
			if (dataModelService == null)
			{
				throw new ArgumentNullException("IDataModelService == null");
			}
			
			_dataModelService = dataModelService;
			_serverCommunicationService = serverCommunicationService;
		}

		#region IGuildWarRepository implementation

		/// <summary>
		/// Sends a GuildWarDetailRequest for the event and passes both callbacks through unchanged.
		/// T lets the caller pick which GuildWarDetailResponse type the reply is read into.
		/// </summary>
		public void GetGuildWarDetail<T>(long eventId, Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) where T : GuildWarDetailResponse, new()
		{
			_serverCommunicationService.SupernovaGetRequest<T>(new GuildWarDetailRequest(eventId), onCompleteSuccess, onCompleteError);
		}

		public List<IGuildWarReward> GetSortedRewards (long guildWarRewardId)
		{
			List<IGuildWarReward> rewardList = _dataModelService.GetListMasterDataModelWithPredicate<IGuildWarReward>((IGuildWarReward guildReward) => 
            {
                return guildReward.RewardStructureId == guildWarRewardId;
            } );
					
			if (rewardList != null && rewardList.Count > 0)
			{
				// List.Sort is not stable, so tiers with equal EpRequired may come back in any
				// order.
				rewardList.Sort(delegate (IGuildWarReward r1, IGuildWarReward r2) 
			    {	
			        return r2.EpRequired.CompareTo(r1.EpRequired); 				//descending order
				});
			}

		    return rewardList;
		}
		
		
		/// <summary>
		/// Scans the descending list and returns the first index whose requirement the EP meets,
		/// which is the highest tier reached. For requirements 1000, 500 and 100 with ep 600, this
		/// is index 1. It returns -1 for a null list, or when the EP is below every tier.
		/// </summary>
		private int GetCurrentTierEpIndex (List<IGuildWarReward> sortedRewardList, long ep)
		{
			if (sortedRewardList == null)
			{
				return -1;
			}
			
			for (int i = 0; i < sortedRewardList.Count; i++)
			{
				if (ep >= sortedRewardList[i].EpRequired)
				{
					return i;
				}
			}
			return -1;
		}
		
		public long GetCurrentTierEp (List<IGuildWarReward> sortedRewardList, long ep)
		{
			int tierIndex = GetCurrentTierEpIndex(sortedRewardList, ep);
			return tierIndex != -1 ? sortedRewardList[tierIndex].EpRequired : -1;
		}

		/// <summary>
		/// For requirements 1000, 500 and 100 with ep 600, the tier index is 1, so the result is
		/// 1000 - 600 = 400. An ep of 1200 sits at the top tier and gives 0, and an ep of 50
		/// reaches no tier and gives -1.
		/// </summary>
		public long GetEpForNextTier (List<IGuildWarReward> sortedRewardList, long ep)
		{
			int tierIndex = GetCurrentTierEpIndex(sortedRewardList, ep);
			if (tierIndex == -1)
			{
				return -1;
			}

			if (tierIndex == 0)
			{	// top tier
				return 0;
			}

			return sortedRewardList[tierIndex - 1].EpRequired - ep;
		}
		
		//For guild war rank main reward
		public IReward GetMainRewardForEp (long guildWarRewardId, long ep)
		{
			List<IGuildWarReward> rewardList = GetSortedRewards(guildWarRewardId);
			
			int tierIndex = GetCurrentTierEpIndex(rewardList, ep);
			if (tierIndex == -1)
			{
				return null;
			}

			long rewardId = rewardList[tierIndex].RewardId;
			
			// Only the first master reward with the tier's RewardId is returned. Null comes back
			// when the EP reaches no tier or when no reward matches.
			List<IReward> rewards =  _dataModelService.GetListMasterDataModelWithPredicate<IReward>((IReward r) => 
            {
                return r.RewardId == rewardId;
            });
			
			if (rewards == null || rewards.Count == 0)
			{
				return null;
			}
			
			return rewards[0];
		}
		
		#endregion
	}
}
