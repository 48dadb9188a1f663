/*
 * Mirrors IAchievementRepository method for method: claim or dismiss one AchievementType, claim
 * all, or run a checkup. Each reports a typed response or IErrors through optional callbacks.
 */
using System;
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;

namespace BridaFen.Pulse.Domain.AchievementModule.Services
{
    public interface IAchievementService
    {
        void Claim<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null,
            Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void ClaimAll<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        void Dismiss<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null,
            Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();

        /// <summary>
        /// Checkup and ClaimAll take no achievement type. T must derive from BaseResponse and have
        /// a parameterless constructor.
        /// </summary>
        void Checkup<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new();
    }
}
