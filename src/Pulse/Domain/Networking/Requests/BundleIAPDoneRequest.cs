/*
 * Request type with no fields of its own that only sets Path to "/bundle/iapDone" over
 * BaseRequest.
 */
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class BundleIAPDoneRequest : BaseRequest
    {
        public BundleIAPDoneRequest()
        {
        }

        public override string Path
        {
            get
            {
                return "/bundle/iapDone";
            }
        }
    }
}
