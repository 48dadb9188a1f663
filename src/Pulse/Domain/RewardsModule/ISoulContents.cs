/*
 * Reward contents identifying a soul by UUID and soul id.
 */
namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface ISoulContents
    {
        int Uuid { get; set; }
        int SoulId { get; set; }
    }
}
