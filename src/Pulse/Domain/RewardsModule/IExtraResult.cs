/*
 * One extra reward entry, holding a raw int reward type with an enum view of it and untyped
 * contents read back through GetContents.
 */
using BridaFen.Pulse.Domain.RewardsModule.Constants;

namespace BridaFen.Pulse.Domain.RewardsModule
{
    public interface IExtraResult
    {
        int rewardType { get; set; }
        object Contents { get; set; }
        RewardsConstants.RewardType RewardType { get; }
        T GetContents<T>() where T : BaseContents;
    }
}
