/*
 * Service counterpart of IGuildWarRepository whose detail fetch hands back an IGuildWar aggregate
 * rather than a response type; the reward helpers keep the same signatures.
 */
using BridaFen.Pulse.Domain.GuildWarModule.Aggregates;
using BridaFen.Pulse.Domain.Models;
using System;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.GuildWarModule.Services {
    public interface IGuildWarService {
        void GetGuildWarDetail(long eventId, Action<IGuildWar> onSuccessCallback, Action<IErrors> onCompleteError);

        List<IGuildWarReward> GetSortedRewards(long guildWarRewardId);
        long GetCurrentTierEp(List<IGuildWarReward> sortedRewardList, long ep);
        long GetEpForNextTier(List<IGuildWarReward> sortedRewardList, long ep);
        IReward GetMainRewardForEp(long guildWarRewardId, long ep);
    }
}
