/*
 * Repository exposing persuade data and a cumulative persuasion rate, as a double, for a character
 * id.
 */
namespace BridaFen.Pulse.Domain.GamerModule.Repositories {
    public interface IGamerPersuadeRepository {
        IGamerPersuade GamerPersuade { get; }

        double GetCumulativePersuasionRate(long characterId);
    }
}
