/*
 * Lists the runes sold, by int id, and the gold returned.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IRuneSellResponse
    {
        int[] RuneIds { get; set; }
        int Gold { get; set; }
    }
}
