/*
 * Gives callers the achievement claim, claim-all, dismiss and checkup operations by forwarding
 * each call unchanged to the injected repository, which builds and posts the server requests. The
 * service keeps no other state and adds no checks beyond requiring a repository at construction.
 * Results and failures reach the caller only through the optional callbacks.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.AchievementModule.Repositories;
using BridaFen.Pulse.Domain.AchievementModule.Constants;

namespace BridaFen.Pulse.Domain.AchievementModule.Services
{
    public class AchievementService : IAchievementService
    {
        private IAchievementRepository _achievementRepository;

        public AchievementService(IAchievementRepository achievementRepository)
        {
            // A null repository fails here with ArgumentNullException, so later calls can use the
            // field without checking it.
            if (achievementRepository == null)
            {
                throw new ArgumentNullException("achievementRepository is null");
            }
            _achievementRepository = achievementRepository;
        }

        public void Claim<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new()
        {
            // T chooses the response type the server reply is read into; it must be a BaseResponse
            // with a parameterless constructor, as the repository's post call requires.
            _achievementRepository.Claim<T>(achievementType, onSuccessCallback, onErrorCallback);
        }

        public void ClaimAll<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new()
        {
            _achievementRepository.ClaimAll<T>(onSuccessCallback, onErrorCallback);
        }

        public void Dismiss<T>(AchievementConstants.AchievementType achievementType, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null)
            where T : BaseResponse, new()
        {
            _achievementRepository.Dismiss<T>(achievementType, onSuccessCallback, onErrorCallback);
        }

        public void Checkup<T>(Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            _achievementRepository.Checkup<T>(onSuccessCallback, onErrorCallback);
        }
    }
}
