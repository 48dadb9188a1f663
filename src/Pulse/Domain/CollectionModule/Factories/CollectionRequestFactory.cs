/*
 * Builds the claim-reward request for a puzzle id and a reward id. It then converts the request
 * with TryCast to the BaseRequest subtype the caller asks for.
 */
using BridaFen.Pulse.Domain.CollectionModule.Factories;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.CollectionModule.Factories
{
    public class CollectionRequestFactory : ICollectionRequestFactory
    {
        public CollectionRequestFactory()
        {
        }
        
        public T CreateClaimPuzzleRewardRequest<T>(int puzzleId, int rewardId)
            where T : Domain.Networking.Requests.BaseRequest
        {
            var request = new CollectionClaimRewardRequest(puzzleId, rewardId);
            return request.TryCast<T>();
        }
    }
}
