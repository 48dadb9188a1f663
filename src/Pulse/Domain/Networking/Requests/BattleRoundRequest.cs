/*
 * Request with no body fields; its only content is the battle round endpoint path.
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class BattleRoundRequest : BaseRequest
    {
        public BattleRoundRequest()
        {
        }

        public override string Path { get { return "/battle/round"; } }
    }
}
