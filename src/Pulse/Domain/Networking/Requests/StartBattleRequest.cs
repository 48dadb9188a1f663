/*
 * Request with no body fields that only supplies the battle start endpoint path.
 */
using BridaFen.Infrastructure;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class StartBattleRequest : BaseRequest
    {
        public StartBattleRequest()
        {
        }

        public override string Path { get { return "/battle/start"; } }
    }
}
