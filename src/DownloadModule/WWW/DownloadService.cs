/*
 * Runs downloads through UnityEngine.WWW using the same queueing scheme as the UnityWebRequest
 * service. Factory adds the component and initializes it, and Initialize splits concurrency into
 * reserved and normal lanes for a DownloadPriorityHandler. CreateRequest pairs each request with a
 * cache and a factory callback, StartRequest queues it and raises RequestQueued, and Update starts
 * every coroutine the handler releases. Initialize must come before any request, because the
 * handler and time source are only set there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.DownloadModule.WWW
{
    using DownloadModule.Internal;

    using UnityEngine;

    public class DownloadService : MonoBehaviour, System.IDisposable, IInspectable, IDownloadService
    {
        public static class Factory
        {
            public static DownloadService Create(UnityEngine.GameObject context, int concurency, float reservedLaneRatio = 0.25f, uint reserverdThreshold = 100, TimeProvider.Delegate timeProvider = null)
            {
                return Create(context, null, concurency, reservedLaneRatio, reserverdThreshold, timeProvider);
            }

            public static DownloadService Create(UnityEngine.GameObject context, IFileCache embeddedFileCache, int concurency, float reservedLaneRatio = 0.25f, uint reserverdThreshold = 100, TimeProvider.Delegate timeProvider = null)
            {
                // Each call adds a separate component with its own queue.
                var s = context.AddComponent<DownloadService>();

                s.Initialize(embeddedFileCache, concurency, reservedLaneRatio: reservedLaneRatio, reservedThreshold: reserverdThreshold, timeProvider: timeProvider);

                return s;
            }
        }

        private TimeProvider.Delegate _timeProvider;

        private DownloadPriorityHandler _handler;
        private int _concurrency;

        private IFileCache _unityFileCache;
        private IFileCache _embeddedFileCache;

        public bool verbose;

        public event System.Action<IDownloadRequest> RequestQueued;

        public void Initialize(int concurency, float reservedLaneRatio = 0.25f, uint reservedThreshold = 100, TimeProvider.Delegate timeProvider = null)
        {
            Initialize(null, concurency, reservedLaneRatio, reservedThreshold, timeProvider);
        }

        public void Initialize(IFileCache embeddedFileCache, int concurrency, float reservedLaneRatio = 0.25f, uint reservedThreshold = 100, TimeProvider.Delegate timeProvider = null)
        {
            // The ratio must lie in [0, 1); a ratio of 0 gives no reserved lane.
            if (reservedLaneRatio < 0.0f || reservedLaneRatio >= 1.0f)
                throw new System.ArgumentOutOfRangeException("reservedLaneRatio");

            _unityFileCache = new UnityFileCache();
            _embeddedFileCache = embeddedFileCache;

            _concurrency = concurrency;

            // Floor and ceiling split the total so the two lanes sum to it: 8 at 0.25 gives 2
            // reserved and 6 normal, and 10 gives 2 and 8. A rounding mismatch throws below.
            var reservedLane = Mathf.FloorToInt(_concurrency * reservedLaneRatio);
            var normalLane = Mathf.CeilToInt(_concurrency * (1.0f - reservedLaneRatio));

            if (reservedLane + normalLane != _concurrency)
                throw new System.InvalidOperationException("Something is wrong with the maths");

            _handler = new DownloadPriorityHandler(reservedLane, normalLane, reservedThreshold);
            _timeProvider = timeProvider ?? TimeProvider.Default;
        }

        public void Dispose()
        {
            // The handler is disposed before the component is destroyed; Destroy removes only this
            // component, not its GameObject.
            _handler.Dispose();
            Destroy(this);
        }

        #region IDownloadService

        public IDownloadRequest CreateRequest(string url, Checksum checksum, uint salience = 0, DownloadRequestType type = DownloadRequestType.Undefined)
        {
            // The escaped URL is used both for the cache lookup and as the stored URL of the
            // request.
            url = System.Uri.EscapeUriString(url);
            var cache = GetCache(url, checksum);
            var request = new Internal.DownloadRequest(url, checksum, salience, CreateRequestFactoryMethod, cache, type, _timeProvider);

            request.verbose = verbose;

            return request;
        }

        public void StartRequest(IDownloadRequest request, IEnumerable<IDownloadRequest> dependencies)
        {
            // The request and its dependencies must implement IDownloadPriorityRequest, or the
            // casts throw.
            if (dependencies == null)
                _handler.QueueRequest((IDownloadPriorityRequest)request);
            else
                _handler.QueueRequest((IDownloadPriorityRequest)request, dependencies.Cast<IDownloadPriorityRequest>());

            if (RequestQueued != null)
                RequestQueued(request);
        }

        public void CancelRequest(IDownloadRequest request)
        {
            // Finished or cancelled requests are left alone; otherwise the handler drops the
            // request before Cancel runs.
            if (request.IsCompleted || request.IsCancelled)
                return;

            var r = (Internal.DownloadRequest)request;

            _handler.RemoveRequest(r);
            r.Cancel();
        }

        #endregion IDownloadService

        private void Update()
        {
            if (_handler == null)
                return;

            if (_handler.IsEmpty)
                return;

            IDownloadPriorityRequest running;

            // Drains the handler every frame until it reports no running request, starting each
            // coroutine it returns on this component.
            do
            {
                var coroutine = _handler.ExecuteRequest(out running);

                if (coroutine != null)
                    StartCoroutine(coroutine);
            } while (running != null);
        }

        private IFileCache GetCache(string url, Checksum checksum)
        {
            // The Unity cache wins over the embedded cache; null means the request fetches from
            // the network URL.
            if (_unityFileCache != null && _unityFileCache.IsVersionCached(url, checksum))
                return _unityFileCache;

            if (_embeddedFileCache != null && _embeddedFileCache.IsVersionCached(url, checksum))
                return _embeddedFileCache;

            return null;
        }

        private UnityEngine.WWW CreateRequestFactoryMethod(Internal.DownloadRequest request)
        {

            var url = request.Cache != null ? request.Cache.GetCachedURL(request.URL, request.Checksum) : request.URL;
            if (request.Cache != null && !request.Cache.IsSupportingLoadFromCacheOrDownload)
                return new UnityEngine.WWW(url);

            if (request.Checksum != 0)
                return UnityEngine.WWW.LoadFromCacheOrDownload(url, request.Checksum.version, request.Checksum.crc);

            if (request.Checksum.hash != default(Hash128))
                return UnityEngine.WWW.LoadFromCacheOrDownload(url, request.Checksum.hash);

            return new UnityEngine.WWW(url);
        }
    }
}
