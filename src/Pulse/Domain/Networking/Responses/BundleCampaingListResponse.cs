/*
 * Response holding the bundle campaign array from JSON key "list" and passing its dependencies
 * down to every entry.
 */
using BridaFen.Pulse.Domain.ShopModule.Models;
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class BundleCampaingListResponse : DataModelResponse
    {
        public BundleCampaingListResponse()
        {
        }

        [JsonProperty("list")]
        public GamerBundleCampaign[] GamerBundleCampaignList { get; set; }

        public override void PropagateDependencies()
        {
            if (this.GamerBundleCampaignList != null)
            {
                for (int i = 0; i < this.GamerBundleCampaignList.Length; i++)
                {
                    // Each entry first copies this response's dependencies and then propagates to
                    // its own children. A null list is skipped, and the base call still runs last.
                    GamerBundleCampaignList[i].CloneDependencies(this);
                    GamerBundleCampaignList[i].PropagateDependencies();
                }
            }

            base.PropagateDependencies();
        }
    }
}
