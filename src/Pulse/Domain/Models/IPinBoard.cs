/*
 * Contract for a pin board with name, order, achievement ids, reward and banner ids, banner text,
 * an int type and int start and end bounds. Derived members resolve these ids to models and report
 * timing state.
 */
using BridaFen.Pulse.Domain.PinboardModule.Enums;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IPinBoard : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        int Order { get; set; }
        List<long> AchievementIds { get; set; }
        long RewardId { get; set; }
        long BannerId { get; set; }
        string BannerText { get; set; }
        string BannerTextLK { get; set; }
        int Type { get; set; }
        int StartAt { get; set; }
        int EndAt { get; set; }

        /// <summary>
        /// Get-only views: a localized name, resolved IAchievement and IReward models for the
        /// stored ids, and localized banner text.
        /// </summary>
        string LocalizedName { get; }
        List<IAchievement> Achievements { get; }
        IReward Reward { get; }
        string LocalizedBannerText { get; }

        /// <summary>
        /// Get-only state for callers: a typed PinBoardType for Type, started, ended and active
        /// flags, and the remaining time as a double.
        /// </summary>
        PinBoardType TypeEnum { get; }
        bool IsStarted { get; }
        bool IsEnded { get; }
        bool IsActive { get; }
        double TimeRemaining { get; }
    }
}
