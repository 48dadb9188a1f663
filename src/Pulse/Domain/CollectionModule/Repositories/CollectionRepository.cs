/*
 * Sends a puzzle reward claim to the server. The factory builds the request, then the server
 * communication service posts it to the request's own path. Both callbacks are handed on
 * unchanged.
 */
using System;
using BridaFen.Pulse.Domain.CollectionModule.Factories;
using BridaFen.Pulse.Domain.Models;
using BridaFen.Pulse.Domain.Network.Services;
using BridaFen.Pulse.Domain.Networking.Requests;
using BridaFen.Pulse.Domain.Networking.Responses;
using Zenject;

namespace BridaFen.Pulse.Domain.CollectionModule.Repositories
{
    public class CollectionRepository : ICollectionRepository
    {
        #region Private members

        private IServerCommunicationService _serverCommunicationService;
        private ICollectionRequestFactory _collectionRequestFactory;

        #endregion
        public CollectionRepository(IServerCommunicationService serverCommunicationService, ICollectionRequestFactory collectionRequestFactory)
        {
            _serverCommunicationService = serverCommunicationService;
            _collectionRequestFactory = collectionRequestFactory;
        }

        #region Interface methods

        /// <summary>
        /// The request is always built as CollectionClaimRewardRequest, whatever T is. T is only
        /// the response type handed to the success callback, and it needs a parameterless
        /// constructor. Either callback may be left null.
        /// </summary>
        public void ClaimPuzzleReward<T>(int puzzleId, int rewardId, Action<T> onSuccessCallback = null, Action<IErrors> onErrorCallback = null) where T : BaseResponse, new()
        {
            var request = _collectionRequestFactory.CreateClaimPuzzleRewardRequest<CollectionClaimRewardRequest>(puzzleId, rewardId);
            _serverCommunicationService.SupernovaPostRequest(request.Path, request, onSuccessCallback, onErrorCallback);
        }

        #endregion
    }
}
