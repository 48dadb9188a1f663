/*
 * Holds two settable arrays of int ids, CharIds and EscapedIds.
 */
namespace BridaFen.Pulse.Domain.GamerModule {
    public interface IGamerStageCaptured {
        int[] CharIds { get; set; }
        
        int[] EscapedIds { get; set; }
    }
}
