/*
 * Guild war data access: an asynchronous detail fetch typed by a GuildWarDetailResponse subtype,
 * plus reward helpers that return a sorted reward list and map an EP total to a tier EP, next-tier
 * EP or main reward.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GuildWarModule.Repositories {
    public interface IGuildWarRepository {
        void GetGuildWarDetail<T>(long eventId, Action<T> onCompleteSuccess, Action<IErrors> onCompleteError) 
            where T : GuildWarDetailResponse, new();

        List<IGuildWarReward> GetSortedRewards(long guildWarRewardId);
        long GetCurrentTierEp(List<IGuildWarReward> sortedRewardList, long ep);
        long GetEpForNextTier(List<IGuildWarReward> sortedRewardList, long ep);
        IReward GetMainRewardForEp(long guildWarRewardId, long ep);
    }
}
