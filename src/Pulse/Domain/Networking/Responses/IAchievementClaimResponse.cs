/*
 * Shapes an achievement claim result: claimed entries keyed by int, each with an id and the
 * rewards it granted.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IGamerAchievementReward
    {
        long Id { get; set; }
        RewardsModule.IRewardResult[] Rewards { get; set; }
    }

    public interface IAchievementClaimResponse
    {
        Dictionary<int, IGamerAchievementReward> Claimed { get; set; }
    }
}
