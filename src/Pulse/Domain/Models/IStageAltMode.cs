/*
 * Alternate mode settings for a stage: a required energy item id, a star completion count, a
 * normal-energy flag and a list of disabled battle reward strings.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IStageAltMode : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        long RequiredEnergyItemId { get; set; }
        int StarCompletionRequired { get; set; }
        bool IsNormalEnergyRequired { get; set; }
        List<string> DisabledBattleRewards { get; set; }
    }
}
