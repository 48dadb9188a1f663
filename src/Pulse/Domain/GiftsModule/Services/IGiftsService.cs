/*
 * Service-layer mirror of IGiftsRepository, with identical claim, claim-all and fetch-all
 * signatures and callback pairs.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

namespace BridaFen.Pulse.Domain.GiftsModule.Services {
    public interface IGiftsService {
        void Claim<T>(long claimId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new();

        void ClaimAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

        void GetAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();
    }
}
