/*
 * Reward contents for an item, with its base, earned and resulting values.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IItemContents
    {
        int ItemId { get; set; }
        int BaseValue { get; set; }
        int EarnValue { get; set; }
        int ResultValue { get; set; }
    }
}
