/*
 * Holds the gifts returned when a collection reward is claimed.
 */
using BridaFen.Pulse.Domain.GiftsModule.Interfaces;

namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public interface ICollectionClaimRewardResponse
    {
        IGamerGift[] Gifts { get; set; }
    }
}
