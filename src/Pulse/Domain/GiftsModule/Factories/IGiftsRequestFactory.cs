/*
 * Factory building gift requests of a caller-chosen BaseRequest subtype: claim one gift by id,
 * claim all, or fetch all.
 */
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.GiftsModule.Factories {
    public interface IGiftsRequestFactory{
        T CreateClaimGiftRequest<T>(long claimId) where T : BaseRequest;

        T CreateClaimAllGiftsRequest<T>() where T : BaseRequest;

        T CreateGetAllGiftsRequest<T>() where T : BaseRequest;
    }
}
