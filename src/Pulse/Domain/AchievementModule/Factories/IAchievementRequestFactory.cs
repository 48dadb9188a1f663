/*
 * Builds claim, dismiss and checkup requests, each returning a T chosen by the caller and
 * constrained to BaseRequest. Claim and dismiss take an AchievementType, while checkup takes no
 * argument.
 */
using BridaFen.Pulse.Domain.AchievementModule.Constants;
using BridaFen.Pulse.Domain.Networking.Requests;

namespace BridaFen.Pulse.Domain.AchievementModule.Factories
{
    public interface IAchievementRequestFactory
    {
        T CreateClaimRequest<T>(AchievementConstants.AchievementType achievementType) where T : BaseRequest;
        T CreateDismissRequest<T>(AchievementConstants.AchievementType achievementType) where T : BaseRequest;
        T CreateCheckupRequests<T>() where T : BaseRequest;
    }
}
