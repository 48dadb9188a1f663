/*
 * Request type that adds no fields of its own to BaseRequest and only fixes Path to
 * "/bundle/list".
 */
using BridaFen.Pulse.Domain.ShopModule.Models;
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public class BundleCampaignListRequest : BaseRequest
    {
        public BundleCampaignListRequest()
        {
        }

        public override string Path
        {
            get { return "/bundle/list"; }
        }
    }
}
