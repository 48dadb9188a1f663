/*
 * Lists the card backs sold and the gold the sale returned.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface ICardBackSellResponse
    {
        long[] CardBackIds { get; set; }
        int Gold { get; set; }
    }
}
