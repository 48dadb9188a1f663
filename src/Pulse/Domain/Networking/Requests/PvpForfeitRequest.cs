/*
 * Request type with no fields whose only member fixes Path to "/pvp/forfeit".
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpForfeitRequest : BaseRequest
    {

        public PvpForfeitRequest()
        {
        }

        public override string Path { get { return "/pvp/forfeit"; } }

    }
}
