/*
 * Entry point for gift operations that forwards each call unchanged to IGiftsRepository, which
 * sends the request and reports back through the callbacks. It holds no state besides the
 * repository. It refuses a null repository when it is constructed, so the forwarding methods never
 * hit a null reference.
 */
using BridaFen.Pulse.Domain.GiftsModule.Repositories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

namespace BridaFen.Pulse.Domain.GiftsModule.Services
{
    public class GiftsService : IGiftsService
    {
        private IGiftsRepository giftsRepository;

        public GiftsService(IGiftsRepository giftsRepository)
        {
            if(giftsRepository == null)
            {
                // ArgumentNullException(string) treats its argument as the parameter name, so this
                // text appears as ParamName.
                throw new ArgumentNullException("IGiftsRepository == null");
            }
            this.giftsRepository = giftsRepository;
        }

        /// <summary>
        /// T and both callbacks pass straight through, so the caller picks the response type the
        /// communication layer builds.
        /// </summary>
        public void Claim<T>(long claimId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            giftsRepository.Claim<T>(claimId, onSuccessCallback, onErrorCallback);
        }

        public void ClaimAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            giftsRepository.ClaimAll<T>(onSuccessCallback, onErrorCallback);
        }

        public void GetAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new()
        {
            giftsRepository.GetAll<T>(onSuccessCallback, onErrorCallback);
        }
    }
}
