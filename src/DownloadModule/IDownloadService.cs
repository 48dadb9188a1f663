using System;
using System.Collections.Generic;
using BridaFen.DownloadModule.Internal;

namespace BridaFen.DownloadModule {
    /// <summary>
    /// Service used to generate download requests and manage the overall download operation cycle
    /// </summary>
    public interface IDownloadService : IDisposable {
        /// <summary>
        /// Fires when a request enters the queue.
        /// </summary>
        event Action<IDownloadRequest> RequestQueued;

        IDownloadRequest CreateRequest(string url, Checksum checksum, uint salience = 0u,
            DownloadRequestType type = DownloadRequestType.Undefined);

        /// <summary>
        /// dependencies must finish before this request runs.
        /// </summary>
        void StartRequest(IDownloadRequest request, IEnumerable<IDownloadRequest> dependencies = null);
        void CancelRequest(IDownloadRequest request);
    }
}
