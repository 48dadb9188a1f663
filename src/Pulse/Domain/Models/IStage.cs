/*
 * Contract for a stage placed in a world and region with an Sid, name, subtitle key, unlocking ids
 * and an int IsGoal. Get-only members report activity, a boss icon flag and the linked alternate
 * mode.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IStage : IDataModel, ILocalizedDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long WorldId { get; set; }
        long RegionId { get; set; }
        int Sid { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        string SubtitleLK { get; set; }
        string LocalizedName { get; }
        List<long> UnlockedBy { get; set; }
        int IsGoal { get; set; }

        bool IsActive { get; }
        bool BossIcon { get; }

        /// <summary>
        /// Get-only IStageAltMode resolved for this stage.
        /// </summary>
        IStageAltMode StageAltMode { get; }
    }
}
