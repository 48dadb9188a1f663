/*
 * Holds the guild chat links deserialized from server JSON, keyed by guild id under "guild", and
 * returns the link either for a named guild or for whichever guild entry comes first.
 */
using System.Linq;
using System.Collections.Generic;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.GamerModule
{
    public class GamerChat : ServerDataModel, IGamerChat
    {
        public GamerChat()
        {
        }

        [JsonProperty("_id")]
        public string Id { set; get; }
        
        [JsonProperty("guild")]
        public Dictionary<string, GamerChatBlob> guildUrls { get; set; }

        public string GetGuildUrl()
        {
            // With an empty dictionary this yields null. With several guilds it picks whichever
            // entry the dictionary enumerates first, and Dictionary does not promise that this is
            // insertion order.
            var blob = guildUrls.Values.FirstOrDefault();
            return blob == null ? null : blob.url;
        }
        
        public string GetGuildUrl(string guildId)
        {
            // An unknown guild id gives null rather than throwing.
            if (guildUrls.TryGetValue(guildId, out GamerChatBlob blob))
            {
                return blob.url;
            }
                
            return null;
        }

        public class GamerChatBlob
        {
            public GamerChatBlob()
            {
            }

            [JsonProperty("url")]
            public string url { get; set; }
        }
    }
}
