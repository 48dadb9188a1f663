/*
 * Declares two requests that carry no body fields, only their paths: /achievement/checkup and
 * /achievement/claimAll.
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class AchievementCheckupRequests : BaseRequest
    {
        public override string Path { get { return "/achievement/checkup"; } }
    }

    public class AchievementClaimAllRequests : BaseRequest
    {
        public override string Path { get { return "/achievement/claimAll"; } }
    }
}
