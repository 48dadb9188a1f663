/*
 * Lists the essences sold and the gold the sale returned.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface IEssenceSellResponse
    {
        long[] EssenceIds { get; set; }
        int Gold { get; set; }
    }
}
