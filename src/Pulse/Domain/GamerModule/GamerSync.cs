using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System;
namespace BridaFen.Pulse.Domain.GamerModule
{
    /// <summary>
    /// Handles updating gamer properties.
    /// </summary>
    public class GamerSync : ServerDataModel, IGamerSync
    {
        /// <summary>
        /// Null means the field was absent from the server payload, not that the count is zero.
        /// </summary>
        [JsonProperty("giftCount")]
        public Nullable<int> giftCount;

       public int GiftCount { get {
				 return giftCount == null ? 0 : giftCount.Value;
				 }
			}

        /// <summary>
        /// Overrides parameters with properties in the given sync. 
        /// Only overrides the parameter if it is present in the sync model.
        /// </summary>
        /// <param name="sync">The sync whose present values are taken over.</param>
        public void Sync(GamerSync sync)
        {
			// A null sync leaves the current value untouched.
			if (sync != null)
            {
				// If the incoming count is absent, the current value is kept, but a null current
				// value becomes 0.
				giftCount = sync.giftCount == null ? GiftCount : sync.giftCount;
            }
        }
    }
}
