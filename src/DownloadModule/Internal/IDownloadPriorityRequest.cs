using System;
using System.Collections;

namespace BridaFen.DownloadModule.Internal {
    /// <summary>
    /// Should only be used in DownloadService implementations
    /// </summary>
    public interface IDownloadPriorityRequest : IDownloadRequest {
        /// <summary>
        /// Carries the new salience so the queue can reorder.
        /// </summary>
        event Action<IDownloadPriorityRequest, uint> SalienceChanged;

        void OnQueued();

        void Cancel();

        /// <summary>
        /// Runs the transfer as a Unity coroutine.
        /// </summary>
        IEnumerator ExecuteCoroutine();
    }
}
