/*
 * Pairs a display name with the channel name used by the PubNub messaging service.
 */
namespace BridaFen.Chat.App {
    public class ChatChannel {
    
        public string name;
        public string pubNubChannelName;

        public ChatChannel (string displayName, string internalPubNubChannelName) {
            name = displayName;
            pubNubChannelName = internalPubNubChannelName;
        }

    }
}
