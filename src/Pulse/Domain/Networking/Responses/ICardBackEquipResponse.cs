/*
 * Holds the From and To values returned by a card back equip.
 */
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface ICardBackEquipResponse
    {
        long From { get; set; }
        long To { get; set; }
    }
}
