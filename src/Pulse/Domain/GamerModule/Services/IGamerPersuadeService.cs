/*
 * Service-layer mirror of the persuade repository, with the same two members.
 */
namespace BridaFen.Pulse.Domain.GamerModule.Services {
    public interface IGamerPersuadeService {
        IGamerPersuade GamerPersuade { get; }

        double GetCumulativePersuasionRate(long characterId);
    }
}
