/*
 * Bundles the gamer state a response can carry, one concrete type per part: base record, sub data,
 * progress, current stage, collection, persuade, sync, chat and event status.
 */
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IGamerResponse
    {
        Gamer Gamer { get; set; }
        GamerSub GamerSub { get; set; }
        GamerProgress GamerProgress { get; set; }
        GamerCurrentStage GamerCurrentStage { get; set; }
        GamerCollection GamerCollection { get; set; }
        GamerPersuade GamerPersuade { get; set; }
        GamerSync GamerSync { get; set; }
        GamerChat GamerChat { get; set; }
        EventStatus EventStatus { get; set; }
    }
}
