/*
 * Sync response that also carries an array of bundle IAP entries under JSON key "bundle".
 */
using BridaFen.Pulse.Domain.ShopModule.Models;
using Newtonsoft.Json;
namespace BridaFen.Pulse.Domain.Networking.Responses
{
    public class BundleIAPDoneResponse : SyncResponse
    {
        public BundleIAPDoneResponse()
        {
        }

        [JsonProperty("bundle")]
        public GamerBundleIAP[] GamerBundleIAPArray { get; set; }

        public override void PropagateDependencies()
        {
            if (this.GamerBundleIAPArray != null)
            {
                for (int i = 0; i < this.GamerBundleIAPArray.Length; i++)
                {
                    // Each entry copies this response's dependencies before propagating its own.
                    // With no "bundle" array the loop is skipped and only the base propagation
                    // runs.
                    GamerBundleIAPArray[i].CloneDependencies(this);
                    GamerBundleIAPArray[i].PropagateDependencies();
                }
            }

            base.PropagateDependencies();
        }
    }
}
