/*
 * Observable state of one download: URL, checksum, type, cache, CDN, a settable salience, and
 * timestamps for creation, queueing, start, completion and cancellation, plus progress and error.
 * The Started, Completed and Cancelled events mark each transition. Completed hands over the
 * exception and the payload together.
 */
using JetBrains.Annotations;
using System;

namespace BridaFen.DownloadModule {
    public interface IDownloadRequest {
        event Action Started;
        event Action<Exception, IPayload> Completed;
        event Action Cancelled;

        string URL { get; }
        Checksum Checksum { get; }
        ulong DownloadedBytes { get; }
        DownloadRequestType Type { get; }
        /// <summary>
        /// Apart from CompleteAction, Salience is the only member here that can be set.
        /// </summary>
        uint Salience { get; set; }
        long CreationTime { get; }
        long QueuedTime { get; }
        string CDN { get; }
        IFileCache Cache { get; }

        long StartedTime { get; }
        bool IsStarted { get; }

        bool IsCompleted { get; }
        long CompletedTime { get; }

        bool IsCancelled { get; }
        long CancelledTime { get; }

        Exception Error { get; }

        float Progress { get; }

        /// <summary>
        /// Includes error, if it exists
        /// </summary>
        [CanBeNull]
        Func<Exception, IPayload, bool> CompleteAction { get; set; }
    }
}
