/*
 * One queued entry of the current stage: an int id, a type string and a params string.
 */
using BridaFen.Pulse.Domain.GamerModule.Constants;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public interface IGamerCurrentStageQueue
    {
        int Id { get; set; }

        string Type { get; set; }

        string Params { get; set; }
    }
}
