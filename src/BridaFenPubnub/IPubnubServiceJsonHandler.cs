/*
 * Generic JSON conversion between strings and objects for the PubNub layer.
 */
namespace BridaFen.BridaFenPubnub {
    public interface IPubnubServiceJsonHandler {
        T Deserialize<T>(string value);
        string Serialize(object value);
    }
}
