/*
 * Reward result extended with a settable Id.
 */
using BridaFen.Pulse.Domain.RewardsModule;

namespace BridaFen.Pulse.Domain.GiftsModule.Interfaces {
    public interface IGamerGiftClaimed: IRewardResult {
        long Id { get; set; }
    }
}
