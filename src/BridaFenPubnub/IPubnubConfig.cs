namespace BridaFen.BridaFenPubnub {
    /// <summary>
    /// Placed on a separate interface so we don't need to pass the entire  class implementing the IPubnubService
    /// Pubnub configuration will be pased here
    /// </summary>
    public interface IPubnubConfig {
        /// <summary>
        /// Timeouts and intervals are in seconds as named.
        /// </summary>
        bool ResumeOnReconnect { get; }
        int SubscribeTimeoutInSeconds { get; }
        int OperationTimeoutInSeconds { get; }
        /// <summary>
        /// Network retry count and spacing between retries.
        /// </summary>
        int NetworkMaxRetries { get; }
        int NetworkRetryIntervalInSeconds { get; }
        int HeartbeatIntervalInSeconds { get; }
    }
}
