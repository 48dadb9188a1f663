
/*
 * Reports each character a completed stage tried to persuade: success, friendliness progress
 * before and after against its maximum, and the resulting add-character outcome.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IStageCharacterPersuade
    {
        bool Success { get; set; }
        long CharacterId { get; set; }
        float MaxFriendliness { get; set; }
        float ProgressBefore { get; set; }
        float ProgressAfter { get; set; }
        IAddCharacterResponse AddCharacterResult { get; set; }
    }

    public interface IStageCompleteResponse
    {
        IStageCharacterPersuade[] PersuadeCharacters { get; set; }
    }
}
