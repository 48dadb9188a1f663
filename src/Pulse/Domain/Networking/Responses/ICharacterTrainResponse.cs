/*
 * Reports a training: character id, cost, and XP before and after.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface ICharacterTrainResponse
    {
        long CharId { get; set; }
        int Cost { get; set; }
        int XpBefore { get; set; }
        int XpAfter { get; set; }
    }
}
