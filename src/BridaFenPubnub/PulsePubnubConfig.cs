/*
 * Supplies fixed messaging connection settings through read-only properties, each backed by a
 * private field set to a constant. The values are a 40-second subscribe timeout, a 10-second
 * operation timeout, up to 12 network retries 1 second apart, a 10-second heartbeat, and resuming
 * on reconnect.
 */
using System.Xml.Serialization;

namespace BridaFen.BridaFenPubnub
{
    public class PulsePubnubConfig : IPubnubConfig
    {
        /// <summary>
        /// No setter or constructor changes these fields, so every instance reports the same
        /// values.
        /// </summary>
        private int subscribeTimeoutInSeconds = 40;
        private int operationTimeoutInSeconds = 10;
        private int networkMaxRetries = 12;
        private int networkRetryIntervalInSeconds = 1;
        private int heartbeatIntervalInSeconds = 10;
        private bool resumeOnReconnect = true;

        #region IPubnubConfig implementation

        public bool ResumeOnReconnect
        {
            get { return resumeOnReconnect; }
        }

        public int SubscribeTimeoutInSeconds
        {
            get { return subscribeTimeoutInSeconds; }
        }

        public int OperationTimeoutInSeconds
        {
            get { return operationTimeoutInSeconds; }
        }

        public int NetworkMaxRetries
        {
            get { return networkMaxRetries; }
        }

        public int NetworkRetryIntervalInSeconds
        {
            get { return networkRetryIntervalInSeconds; }
        }

        public int HeartbeatIntervalInSeconds
        {
            get { return heartbeatIntervalInSeconds; }
        }

        #endregion
    }
}
