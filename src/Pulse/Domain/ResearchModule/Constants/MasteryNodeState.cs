/*
 * States a research mastery node can be in; IResearchService.GetTreeStatus returns one for each
 * tree.
 */
using BridaFen.Pulse.Domain.Models;

namespace BridaFen.Pulse.Domain.ResearchModule.Constants
{
    public enum MasteryNodeState
    {
        Locked,
        Open,
        InProgress,
        Complete,
        Mastered,
        Empty,
    }
}
