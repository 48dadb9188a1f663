/*
 * Describes a reward by its type, quantity and description enum. The untyped Payload is read back
 * through GetPayload as any reference type.
 */
using BridaFen.Pulse.Domain.RewardsModule.Constants;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IRewardDescription
    {
        RewardsConstants.RewardType RewardType { get; }
        object Payload { get; set; }
        int Quantity { get; set; }
        RewardsConstants.RewardDescription Desc { get; }

        T GetPayload<T>() where T : class;
    }
}
