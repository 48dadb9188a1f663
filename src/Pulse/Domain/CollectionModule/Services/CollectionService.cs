/*
 * Forwards puzzle reward claims to the injected collection repository, which does the work and
 * reports back through the success or error callback.
 */
using System;
using BridaFen.Pulse.Domain.CollectionModule.Repositories;
using BridaFen.Pulse.Domain.Networking.Responses;
namespace BridaFen.Pulse.Domain.CollectionModule.Services
{
	public class CollectionService : ICollectionService
	{
		private ICollectionRepository _collectionRepository;

		public CollectionService(ICollectionRepository collectionRepository)
		{
			// A missing repository fails at construction rather than at the first claim.
			if (collectionRepository == null) {
				throw new ArgumentNullException("collectionRepository == null");
			}
			this._collectionRepository = collectionRepository;
		}

		public void ClaimPuzzleReward<T>(int puzzleId, int rewardId, Action<T> onCompleteSuccess = null, Action<Models.IErrors> onCompleteError = null) where T:BaseResponse, new()
		{
			this._collectionRepository.ClaimPuzzleReward<T>(puzzleId, rewardId, onCompleteSuccess, onCompleteError);
		}
	}
}
