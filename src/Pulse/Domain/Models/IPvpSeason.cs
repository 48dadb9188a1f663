/*
 * Contract for a Pvp season with a previous-season id, a name and its key, a required Pvp count, a
 * season reward id and int start and end bounds. Get-only members expose activity, event reward
 * data and overworld assets, and two methods look up rewards by tier.
 */
using BridaFen.Pulse.App.Tools.AssetBundleLoadInfo;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPvpSeason : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long LastSeason { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string LocalizedName { get; }
        int RequiredPvpCount { get; set; }
        int SeasonRewardId { get; set; }
        int StartAt { get; set; }
        int EndAt { get; set; }

        /// <summary>
        /// Get-only flag; the interface does not say how it uses StartAt and EndAt.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Get-only event reward data: whether one exists, play, season and gold multipliers,
        /// icons, the overworld button asset, and a typed reward type and value.
        /// </summary>
        bool HasEventReward { get; }
        double PlayRewardMult { get; }
        string PlayRewardIcon { get; }
        double SeasonRewardMult { get; }
        string SeasonRewardIcon { get; }
        double PlayGoldMult { get; }
        string OverworldButtonAsset { get; }
        BridaFen.Pulse.Domain.EventModule.Constants.EventConstants.PvpEventRewardType EventRewardType { get; }
        double EventRewardValue { get; }
        string EventRewardIcon { get; }
        /// <summary>
        /// Look up rewards for a tier id: the full list, or the single main reward.
        /// </summary>
        List<IReward> GetRewardsModelByTier(long tierId);
        IReward GetMainRewardModelByTier(long tierId);
        AssetBundleLoadInfo OverworldBannerAssetBundleLoadInfo { get; }
    }
}
