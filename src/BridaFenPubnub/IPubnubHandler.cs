/*
 * Callbacks that a PubNub client reports into. Subscribe and unsubscribe arrive as dictionaries,
 * while user, connect and disconnect arrive as raw strings. Errors come as PubnubClientError
 * objects, which go to three separate error methods.
 */
using PubNubMessaging.Core;
using System.Collections.Generic;

namespace BridaFen.BridaFenPubnub {
    public interface IPubnubHandler {

        void OnSubscribe(Dictionary<string, object> data);
        void OnUnsubscribe(Dictionary<string, object> data);
        void OnUser(string result);
        void OnConnect(string result);
        void OnDisconnect(string result);
        void DisplayErrorMessageSegments(PubnubClientError pubnubError);
        void ReportPubnubClientError(PubnubClientError err);
        void OnError(PubnubClientError err);
    }
}
