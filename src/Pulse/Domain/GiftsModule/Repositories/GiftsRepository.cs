/*
 * Turns gift operations into server calls. Each method gets a request from IGiftsRequestFactory
 * and passes it, with the caller's callbacks, to IServerCommunicationService. Both claim
 * operations are sent as POST and the listing as GET. Results and errors reach the caller only
 * through those callbacks, typed as T, which must be a BaseResponse with a parameterless
 * constructor.
 */
using BridaFen.Pulse.Domain.ErrorModule.Services;
using BridaFen.Pulse.Domain.GiftsModule.Factories;
using BridaFen.Pulse.Domain.GiftsModule.Repositories;
using BridaFen.Pulse.Domain.GiftsModule.Services;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;
using System;

namespace BridaFen.Pulse.Domain.GiftsModule.Repositories
{
    public class GiftsRepository : IGiftsRepository
    {
        private IGiftsRequestFactory giftsRequestFactory;
        private IServerCommunicationService _serverCommunicationService;
        private IErrorService _errorService;

        /// <summary>
        /// Neither argument is checked here, so a null factory or service shows up as a
        /// NullReferenceException on the first call.
        /// </summary>
        public GiftsRepository(IServerCommunicationService serverCommunicationService, IGiftsRequestFactory giftsRequestFactory)
        {
            this.giftsRequestFactory = giftsRequestFactory;
            _serverCommunicationService = serverCommunicationService;
        }

        public void Claim<T>(long claimId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            // Naming the concrete ClaimGiftRequest type matches the type the factory builds, so
            // the cast to T succeeds.
            var request = giftsRequestFactory.CreateClaimGiftRequest<ClaimGiftRequest>(claimId);
            _serverCommunicationService.SupernovaPostRequest<T>(request, onSuccessCallback, onErrorCallback);
        }

        public void ClaimAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = giftsRequestFactory.CreateClaimAllGiftsRequest<ClaimAllGiftsRequest>();
            _serverCommunicationService.SupernovaPostRequest<T>(request, onSuccessCallback, onErrorCallback);
        }

        public void GetAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            var request = giftsRequestFactory.CreateGetAllGiftsRequest<GetAllGiftsRequest>();
            // Listing is read-only, so it uses the GET path, while both claim operations post.
            _serverCommunicationService.SupernovaGetRequest<T>(request, onSuccessCallback, onErrorCallback);
        }
    }
}
