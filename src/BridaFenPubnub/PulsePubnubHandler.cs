/*
 * Implements the messaging callback interface with handlers that do nothing, so subscribe,
 * unsubscribe, user, connect and disconnect events, and client errors, are received and dropped.
 */
using System.Collections.Generic;
using PubNubMessaging.Core;

namespace BridaFen.BridaFenPubnub
{
    public class PulsePubnubHandler : IPubnubHandler
    {
        public PulsePubnubHandler()
        {
        }

        #region IPubnubHandler implementation

        public void OnSubscribe(Dictionary<string, object> data)
        {
        }

        public void OnUnsubscribe(Dictionary<string, object> data)
        {
        }

        public void OnUser(string result)
        {
        }

        public void OnConnect(string result)
        {
        }

        public void OnDisconnect(string result)
        {
        }

        #endregion

        #region Error handling

        public void DisplayErrorMessageSegments(PubnubClientError pubnubError)
        {
        }

        public void ReportPubnubClientError(PubnubClientError err)
        {
        }

        /// <summary>
        /// Errors are routed through ReportPubnubClientError, whose body is empty here, so an error
        /// arriving at this handler has no effect.
        /// </summary>
        public void OnError(PubnubClientError err)
        {
            ReportPubnubClientError(err);
        }

        #endregion
    }
}
