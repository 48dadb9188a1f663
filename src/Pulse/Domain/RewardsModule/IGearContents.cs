/*
 * Reward contents identifying a gear item by UUID and gear id.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IGearContents
    {
        int Uuid { get; set; }
        int GearId { get; set; }
    }
}
