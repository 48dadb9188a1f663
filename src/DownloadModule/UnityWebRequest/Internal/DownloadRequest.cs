/*
 * Holds the state of one download and runs it as a coroutine. OnQueued stamps the queue time,
 * ExecuteCoroutine performs the work, and Cancel can cut in at any point. Each attempt builds a
 * fresh UnityWebRequest through the factory, polls it frame by frame, wraps the result in a
 * payload that matches Type, and offers the error and payload to CompleteAction. A true answer
 * disposes the request and starts another attempt. A false answer, or no CompleteAction, finalizes
 * the request and raises Completed. Every timestamp comes from the injected time provider.
 */
using System.Collections;

namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using DownloadModule.Internal;
    using UnityEngine;
    using UnityEngine.Experimental.Networking;

    public class DownloadRequest : IDownloadRequest, IDownloadPriorityRequest
    {
        private uint _salience;

        private readonly System.Func<DownloadRequest, UnityWebRequest> _requestMethodFactory;
        private UnityWebRequest _request;

        public bool verbose;

        private readonly TimeProvider.Delegate _timeProvider;

        public DownloadRequest(string url, Checksum checksum, uint salience, System.Func<DownloadRequest, UnityWebRequest> requestMethodFactory, IFileCache cache, DownloadRequestType type, TimeProvider.Delegate timeProvider)
        {
            if (requestMethodFactory == null)
                throw new System.ArgumentNullException("requestMethodFactory");

            URL = url;
            Checksum = checksum;
            _salience = salience;
            _requestMethodFactory = requestMethodFactory;
            Cache = cache;
            IsCompleted = false;
            IsCancelled = false;
            Error = null;
            Type = type;

            _timeProvider = timeProvider;
            // The time provider is called right away, so a null provider fails here.
            CreationTime = _timeProvider();
        }

        #region Implementation of IDownloadRequest

        #region Request

        public string URL { get; private set; }

        public string CachedURL { get; private set; }

        public Checksum Checksum { get; private set; }

        public ulong DownloadedBytes { get; private set; }

        public DownloadRequestType Type { get; private set; }

        public uint Salience
        {
            get { return _salience; }
            set
            {
                // Salience is frozen once execution starts. Setting the same value raises nothing,
                // and a real change passes the new value to SalienceChanged listeners.
                if (IsStarted)
                    throw new System.InvalidOperationException("Can't change salience of a started request!");

                if (_salience == value)
                    return;

                _salience = value;

                if (SalienceChanged != null)
                    SalienceChanged(this, _salience);
            }
        }

        public long CreationTime { get; private set; }
        public long QueuedTime { get; private set; }

        public string CDN { get; private set; }

        public IFileCache Cache { get; private set; }

        #endregion Request

        #region Execution

        public bool IsStarted { get; private set; }
        public long StartedTime { get; private set; }

        public bool IsCompleted { get; private set; }
        public long CompletedTime { get; private set; }

        public bool IsCancelled { get; private set; }
        public long CancelledTime { get; private set; }

        public System.Exception Error { get; private set; }

        public float Progress
        {
            get
            {
                // Reports 1 when completed, and 0 when cancelled or when no request is live
                // (before the first attempt or between attempts); otherwise it reports the live
                // request's downloadProgress.
                if (IsCompleted)
                    return 1.0f;

                if (IsCancelled || _request == null)
                    return 0.0f;

                return _request.downloadProgress;
            }
        }

        public event System.Action<IDownloadPriorityRequest, uint> SalienceChanged;
        public event System.Action Started;

        public event System.Action<System.Exception, IPayload> Completed;
        public event System.Action Cancelled;

        public System.Func<System.Exception, IPayload, bool> CompleteAction { get; set; }

        #endregion Execution

        #endregion Implementation of IDownloadRequest

        #region Coroutine

        public void OnQueued()
        {
            QueuedTime = _timeProvider();
        }

        public void Cancel()
        {
            // The flag is set before the abort, so the coroutine sees IsCancelled on its next
            // resume and stops without raising Completed. The coroutine still disposes its local
            // reference to the aborted request.
            IsCancelled = true;
            CancelledTime = _timeProvider();

            if (_request != null)
            {
                _request.Abort();
                _request = null;
            }

            if (Cancelled != null)
                Cancelled();
        }

        public IEnumerator ExecuteCoroutine()
        {
            // A request runs only once: a completed, cancelled or already started request throws
            // instead of starting a second transfer.
            if (IsCompleted)
                throw new System.InvalidOperationException("Can't execute a completed request!");

            if (IsCancelled)
                throw new System.InvalidOperationException("Can't execute a cancelled request!");

            if (IsStarted)
                throw new System.InvalidOperationException("Can't execute a started request!");

            IsStarted = true;
            StartedTime = _timeProvider();

            if (Started != null)
                Started();

            bool accepted = false;
            do
            {
                System.Exception error = null;
                IPayload payload = null;

                // Each attempt waits for the end of the frame and rechecks cancellation before
                // building a request, so a cancel issued earlier in the same frame prevents any
                // network work.
                yield return new WaitForEndOfFrame();

                if (IsCancelled)
                    yield break;

                var request = _requestMethodFactory(this);
                _request = request;

                // A null factory result does not throw; it becomes an error that reaches
                // CompleteAction and Completed with a null payload.
                if (request == null)
                {
                    error = new System.Exception("Null request");
                }
                else
                {
                    var operation = request.Send();

                    yield return new WaitForEndOfFrame();

                    // Polling stops at the first of these: the operation or the request finishes,
                    // an error occurs, or a cancel arrives. DownloadedBytes is refreshed every
                    // frame in the meantime.
                    while (!operation.isDone && !IsCancelled && !request.isDone && !request.isError)
                    {
                        DownloadedBytes = request.downloadedBytes;
                        yield return null;
                    }
                }

                if (IsCancelled)
                {
                    if (request != null)
                        request.Dispose();
                    yield break;
                }

                // The error message combines the request URL with Unity's error string; when there
                // is no error string, the error is null.
                if (request != null)
                    error = request.error != null ? new System.Exception(string.Format("Unable to download {0}: {1}", request.url, request.error)) : null;

                if (request != null)
                switch (Type)
                {
                    case DownloadRequestType.Undefined:
                        payload = new UndefinedPayload(request);
                        break;
                    case DownloadRequestType.Raw:
                        payload = new RawPayload(request);
                        break;
                    case DownloadRequestType.Text:
                        payload = new TextPayload(request);
                        break;
                    case DownloadRequestType.Texture:
                        payload = new TexturePayload(request);
                        break;
                    case DownloadRequestType.AssetBundle:
                        payload = new AssetBundlePayload(request);
                        break;
                }

                // True means this result was consumed and another attempt should run: the request
                // is disposed, one frame passes, and continue reaches the do-while condition,
                // which loops again.
                accepted = CompleteAction != null ? CompleteAction(error, payload) : false;

                if (accepted)
                {
                    if (request != null)
                        request.Dispose();
                    _request = null;

                    yield return null;
                }

                if (accepted)
                    continue;

                // Error, the completion flag and the completion time are all set before Completed
                // fires, so listeners see a finished request.
                Error = error;

                IsCompleted = true;
                CompletedTime = _timeProvider();

                string cdn = null;
                int index = 0;
                // CDN takes the first non-null response header, in the order of CDNHeaders.all;
                // with no request it stays null.
                while (request != null && index < CDNHeaders.all.Length && cdn == null)
                {
                    cdn = request.GetResponseHeader(CDNHeaders.all[index]);
                    ++index;
                }

                CDN = cdn;
                if (request != null)
                    DownloadedBytes = request.downloadedBytes;

                // The finally block disposes the request and clears _request even if a Completed
                // listener throws.
                try
                {
                    if (Completed != null)
                        Completed(error, payload);
                }
                finally
                {
                    if (request != null)
                        request.Dispose();
                    _request = null;
                }
            } while (accepted);
        }

        #endregion Coroutine

        public override string ToString()
        {
            // Prefixes the URL with Progress formatted as a percentage, so a request that is half
            // done shows about 50 %.
            return string.Format("[{0:P}] {1}", Progress, URL);
        }
    }
}
