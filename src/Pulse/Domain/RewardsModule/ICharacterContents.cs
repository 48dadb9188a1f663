/*
 * Reward contents naming a character id with an integer value.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface ICharacterContents
    {
        int CharId { get; set; }
        int Value { get; set; }
    }
}
