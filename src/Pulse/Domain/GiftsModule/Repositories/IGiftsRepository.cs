/*
 * Asynchronous gift operations (claim one, claim all, fetch all), each reporting through a success
 * callback typed by a new()-constructible BaseResponse subtype or through an IErrors callback.
 */
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Responses;
using System;

namespace BridaFen.Pulse.Domain.GiftsModule.Repositories {
    public interface IGiftsRepository {
        void Claim<T>(long claimId, Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new();

        void ClaimAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T : BaseResponse, new();

        void GetAll<T>(Action<T> onSuccessCallback, Action<IErrors> onErrorCallback) where T: BaseResponse, new();
    }
}
