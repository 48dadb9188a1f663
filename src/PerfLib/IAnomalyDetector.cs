using System;

namespace BridaFen.PerfLib
{
    /// <summary>
    /// Detect anomalies from reported values
    /// </summary>
    public interface IAnomalyDetector
    {
        /// <summary>
        /// Receives the detector that raised the event.
        /// </summary>
        event Action<IAnomalyDetector> AnomalyDetected;

        int AnomalyCount { get; }

        void Reset();

        /// <summary>
        /// Feeds one sample into Stats.
        /// </summary>
        void Push(float newValue);

        RunningStat Stats { get; }
    }
}
