/*
 * Request with no fields of its own that only fixes Path to "/pvp/cancel".
 */
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class PvpCancelRequest : BaseRequest
    {

        public PvpCancelRequest()
        {
        }

        public override string Path
        {
            get { return "/pvp/cancel"; }
        }

    }
}
