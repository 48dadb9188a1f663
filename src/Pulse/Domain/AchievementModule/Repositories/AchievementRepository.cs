/*
 * Sends achievement actions to the server. Each method gets a request, either from the injected
 * factory or, for ClaimAll, by building it directly. It then posts that request through
 * SupernovaPostRequest together with the caller's success and error callbacks. Results arrive only
 * through those callbacks, as the caller's response type T. The class keeps no state beyond its
 * two injected collaborators, and the constructor requires both to be non-null.
 */
using System;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Networking;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.AchievementModule.Factories;
using BridaFen.Pulse.Domain.AchievementModule.Constants;

namespace BridaFen.Pulse.Domain.AchievementModule.Repositories
{
    public class AchievementRepository : IAchievementRepository
    {
        private IServerCommunicationService _serverCommunicationService;
        private IAchievementRequestFactory _achievementRequestFactory;

        public AchievementRepository(IServerCommunicationService serverCommunicationService, IAchievementRequestFactory achievementRequestFactory)
        {
            // Both dependencies are checked up front, so a missing one fails at construction and
            // not on the first request. The single string given to ArgumentNullException is taken
            // as its parameter name.
            if (serverCommunicationService == null)
            {
                throw new ArgumentNullException("serverCommunicationService is null");
            }
            if (achievementRequestFactory == null)
            {
                throw new ArgumentNullException("achievementRequestFactory is null");
            }

            _serverCommunicationService = serverCommunicationService;
            _achievementRequestFactory = achievementRequestFactory;
        }

        public void Claim<T>(AchievementConstants.AchievementType achievementType, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            AchievementClaimRequests achievementClaimRequest = _achievementRequestFactory.CreateClaimRequest<AchievementClaimRequests>(achievementType);
            // The callbacks default to null and are passed on unchanged; how a null callback is
            // handled is up to the communication service.
            _serverCommunicationService.SupernovaPostRequest<T>(achievementClaimRequest, onCompleteSuccess, onCompleteError);
        }

        public void ClaimAll<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            // ClaimAll builds its request here without the factory, so a change to the factory
            // does not affect this call.
            BaseRequest achievementClaimAllRequest = new AchievementClaimAllRequests();
            _serverCommunicationService.SupernovaPostRequest<T>(achievementClaimAllRequest, onCompleteSuccess, onCompleteError);
        }

        public void Dismiss<T>(AchievementConstants.AchievementType achievementType, Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            AchievementDismissRequests achievementDismissRequest = _achievementRequestFactory.CreateDismissRequest<AchievementDismissRequests>(achievementType);
            _serverCommunicationService.SupernovaPostRequest<T>(achievementDismissRequest, onCompleteSuccess, onCompleteError);
        }

        public void Checkup<T>(Action<T> onCompleteSuccess = null, Action<IErrors> onCompleteError = null)
            where T : BaseResponse, new()
        {
            BaseRequest achievementCheckupRequest = _achievementRequestFactory.CreateCheckupRequests<AchievementCheckupRequests>();
            _serverCommunicationService.SupernovaPostRequest<T>(achievementCheckupRequest, onCompleteSuccess, onCompleteError);
        }
    }
}
