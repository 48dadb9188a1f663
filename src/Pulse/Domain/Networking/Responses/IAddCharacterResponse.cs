/*
 * Describes adding a character; ResultType tells whether it was added, fused, or neither.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public enum ResultType
    {
        NONE,
        ADDED,
        FUSED
    }

    public interface IAddCharacterResponse
    {
        string Type { get; set; }
        long CharacterId { get; set; }
        int Value { get; set; }
        ResultType CharacterResultType { get; }
    }
}
