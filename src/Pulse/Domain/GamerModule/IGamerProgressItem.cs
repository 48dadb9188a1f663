/*
 * Shared base of the region and stage progress entries, holding one settable progress status.
 */
using BridaFen.Pulse.Domain.StageModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerProgressItem
    {
        StageConstants.ProgressStatusType Status { get; set; }
    }
}
