/*
 * Declares callback-based achievement calls: claiming or dismissing one AchievementType, claiming
 * all, and a checkup. Each is generic over a BaseResponse type with a parameterless constructor,
 * so an implementation can create the response with new T(). Both callbacks default to null.
 */
using System;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.AchievementModule.Repositories
{
    public interface IAchievementRepository
    {
        /// <summary>
        /// Failures arrive as IErrors, not as the typed response.
        /// </summary>
        void Claim<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null,
            Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void ClaimAll<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void Dismiss<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null,
            Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void Checkup<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();
    }
}
