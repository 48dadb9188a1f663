/*
 * Builds the request objects for claiming one gift by id, claiming all gifts and listing all
 * gifts. Each is returned as the BaseRequest subtype the caller names, through TryCast.
 * GiftsRepository asks for exactly the concrete types built here.
 */
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.GiftsModule.Factories
{
    public class GiftsRequestFactory : IGiftsRequestFactory
    {
        public GiftsRequestFactory ()
		{
		}

        /// <summary>
        /// claimId goes into the ClaimGiftRequest constructor unchanged.
        /// </summary>
        public T CreateClaimGiftRequest<T>(long claimId) where T : BaseRequest
        {
            ClaimGiftRequest request = new ClaimGiftRequest(claimId);
            return request.TryCast<T>();
        }

        public T CreateClaimAllGiftsRequest<T>() where T : BaseRequest
        {
            ClaimAllGiftsRequest request = new ClaimAllGiftsRequest();
            return request.TryCast<T>();
        }

        public T CreateGetAllGiftsRequest<T>() where T : BaseRequest
        {
            GetAllGiftsRequest request = new GetAllGiftsRequest();
            return request.TryCast<T>();
        }
    }
}
