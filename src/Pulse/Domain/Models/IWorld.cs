/*
 * World record holding a name and its key, lists of unlocking ids and default regions, and an int
 * IsGoal.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Models
{
    public interface IWorld : IDataModel, IMasterDataModel
    {
        long Id { get; set; }
        string Name { get; set; }
        string NameLK { get; set; }
        List<long> UnlockedBy { get; set; }
        List<long> DefaultRegions { get; set; }
        int IsGoal { get; set; }
    }
}
