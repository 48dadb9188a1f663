/*
 * Gives callers guild war operations as a thin layer over the guild war repository, which it
 * requires at construction. Each member forwards to the repository method of the same name. The
 * exception is GetGuildWarDetail, which fixes the response type to GuildWarDetailResponse and
 * hands the caller only the IGuildWar it carries.
 */
using System;
using System.Collections.Generic;

using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.GuildWarModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.GuildWarModule.Services
{
	public class GuildWarService : IGuildWarService
	{
		#region Repositories
		
		private IGuildWarRepository _guildWarRepository;
		
		#endregion
		
		public GuildWarService (IGuildWarRepository guildWarRepository)
		{			
			if (guildWarRepository == null)
			{
				throw new ArgumentNullException("IGuildWarRepository == null");
			}
			
			_guildWarRepository = guildWarRepository;
		}

		#region IGuildWarService implementation
		
		public void GetGuildWarDetail(long eventId, Action<IGuildWar> onSuccessCallback, Action<IErrors> onCompleteError)
		{
			// Wraps the caller's success callback so that it receives response.GuildWar. A null
			// success callback is tolerated, and the error callback goes to the repository as
			// given.
			Action<GuildWarDetailResponse> onRepositorySuccess = delegate (GuildWarDetailResponse response) 
			{
				if (onSuccessCallback != null)
				{
					onSuccessCallback(response.GuildWar);
				}
			};

			_guildWarRepository.GetGuildWarDetail<GuildWarDetailResponse>(eventId, onRepositorySuccess, onCompleteError);
		}

		public List<IGuildWarReward> GetSortedRewards (long guildWarRewardId)
		{
			return _guildWarRepository.GetSortedRewards(guildWarRewardId);
		}
		
		/// <summary>
		/// Expects the list from GetSortedRewards, ordered by EpRequired from highest to lowest.
		/// </summary>
		public long GetCurrentTierEp (List<IGuildWarReward> sortedRewardList, long ep)
		{
			return _guildWarRepository.GetCurrentTierEp(sortedRewardList, ep);
		}

		public long GetEpForNextTier (List<IGuildWarReward> sortedRewardList, long ep)
		{
			return _guildWarRepository.GetEpForNextTier(sortedRewardList, ep);
		}

		public IReward GetMainRewardForEp (long guildWarRewardId, long ep)
		{
			return _guildWarRepository.GetMainRewardForEp(guildWarRewardId, ep);
		}
		
		#endregion
	}
}
