/*
 * Plain data model filled by Newtonsoft.Json, with each property bound to the JSON key named in
 * its JsonProperty attribute. It has no behaviour of its own, and Type and Value stay raw
 * integers.
 */
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System;

namespace BridaFen.Pulse.Domain.ShopModule.Models
{
	public class GamerBundleIAP : ServerDataModel, IGamerBundleIAP
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("type")]
        public int Type { get; set; }

        [JsonProperty("value")]
        public int Value { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("msg")]
        public string Msg { get; set; }

        [JsonProperty("receivedAt")]
        public int ReceivedAt { get; set; }

        [JsonProperty("expiredAt")]
        public int ExpiredAt { get; set; }
    }
}
