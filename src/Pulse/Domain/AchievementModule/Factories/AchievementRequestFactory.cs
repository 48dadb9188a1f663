/*
 * Builds the request objects for claiming, dismissing and checking up on achievements, and returns
 * each one as the BaseRequest subtype the caller asks for through TryCast.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.AchievementModule.Factories
{
    public class AchievementRequestFactory : IAchievementRequestFactory
    {
        public AchievementRequestFactory()
        {
        }

        public T CreateClaimRequest<T>(AchievementConstants.AchievementType achievementType) where T : BaseRequest
        {
            AchievementClaimRequests request = new AchievementClaimRequests(achievementType);
            // AchievementRepository passes AchievementClaimRequests as T, the same concrete type
            // built here.
            return request.TryCast<T>();
        }

        public T CreateDismissRequest<T>(AchievementConstants.AchievementType achievementType) where T : BaseRequest
        {
            AchievementDismissRequests request = new AchievementDismissRequests(achievementType);
            return request.TryCast<T>();
        }

        public T CreateCheckupRequests<T>() where T : BaseRequest
        {
            AchievementCheckupRequests request = new AchievementCheckupRequests();
            return request.TryCast<T>();
        }
    }
}
