/*
 * Read-only contract exposing Affinity, Race and BaseCharacterId.
 */
namespace BridaFen.Pulse.Domain.GamerModule {
    public interface ISoulStats {
        int Affinity { get; }

        int Race { get; }

        long BaseCharacterId { get; }
    }
}
