/*
 * Read-only region record holding a world id, a name and its key, lists of unlocking ids and
 * default stages, an int IsGoal, and reward and background ids.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IRegion : IDataModel, IMasterDataModel
    {
        long Id { get; }
        long WorldId { get; }
        string Name { get; }
        string NameLK { get; }
        List<long> UnlockedBy { get; }
        List<long> DefaultStages { get; }
        int IsGoal { get; }
        long RewardId { get; }
        long BackgroundId { get; }
    }
}
