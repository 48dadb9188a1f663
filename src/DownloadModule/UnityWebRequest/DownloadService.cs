/*
 * Runs downloads through UnityWebRequest as a MonoBehaviour. The nested Factory adds the component
 * to a GameObject and calls Initialize, which splits the concurrency budget into a reserved lane
 * and a normal lane for a DownloadPriorityHandler. CreateRequest builds a request that carries a
 * chosen cache and a callback into CreateRequestFactoryMethod. StartRequest queues it, optionally
 * with dependencies, and raises RequestQueued, and each Update starts whatever coroutines the
 * handler releases. Initialize must run before any request is created or started, because the
 * handler, caches and time source are only set there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.DownloadModule.UnityWebRequest
{
    using DownloadModule.Internal;

    using UnityEngine;

    using Request = UnityEngine.Experimental.Networking.UnityWebRequest;

    public class DownloadService : MonoBehaviour, System.IDisposable, IInspectable, IDownloadService
    {
        public static class Factory
        {
            public static DownloadService Create(UnityEngine.GameObject context, int concurency, float reservedLaneRatio = 0.25f, uint reservedThreshold = 100, TimeProvider.Delegate timeProvider = null)
            {
                return Create(context, null, concurency, reservedLaneRatio, reservedThreshold, timeProvider);
            }

            public static DownloadService Create(UnityEngine.GameObject context, IFileCache embeddedFileCache, int concurency, float reservedLaneRatio = 0.25f, uint reservedThreshold = 100, TimeProvider.Delegate timeProvider = null)
            {
                // Each call adds a separate component, so two Create calls on one GameObject give
                // two services with independent queues.
                var s = context.AddComponent<DownloadService>();

                if (s == null)
                    throw new System.NullReferenceException("Service is Null");

                s.Initialize(embeddedFileCache, concurency, reservedLaneRatio: reservedLaneRatio, reservedThreshold: reservedThreshold, timeProvider: timeProvider);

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
            UnityEngine.Debug.LogWarning("Using UnityWebRequest, may be unstable!");

            // A ratio of 0 is allowed and gives no reserved lane; any ratio below 1 still leaves
            // at least one normal slot when concurrency is positive.
            if (reservedLaneRatio < 0.0f || reservedLaneRatio >= 1.0f)
                throw new System.ArgumentOutOfRangeException("reservedLaneRatio");

            _unityFileCache = new UnityFileCache();
            _embeddedFileCache = embeddedFileCache;

            _concurrency = concurrency;

            // Floor for the reserved lane and ceiling for the normal lane make the two add up to
            // the total: 10 at 0.25 gives floor(2.5)=2 and ceil(7.5)=8, and 4 at 0.25 gives 1 and
            // 3. The check below throws whenever float rounding breaks that sum.
            var reservedLane = Mathf.FloorToInt(_concurrency * reservedLaneRatio);
            var normalLane = Mathf.CeilToInt(_concurrency * (1.0f - reservedLaneRatio));

            if (reservedLane + normalLane != _concurrency)
                throw new System.InvalidOperationException("Something is wrong with the maths");

            _handler = new DownloadPriorityHandler(reservedLane, normalLane, reservedThreshold);
            _timeProvider = timeProvider ?? TimeProvider.Default;
        }

        public void Dispose()
        {
            _handler.Dispose();
            Destroy(this);
        }

        #region IDownloadService

        public IDownloadRequest CreateRequest(string url, Checksum checksum, uint salience = 0, DownloadRequestType type = DownloadRequestType.Undefined)
        {
            // Escaping happens before the cache lookup, so caches are queried with the escaped
            // form, and the request stores that same form as its URL.
            url = System.Uri.EscapeUriString(url);
            var cache = GetCache(url, checksum);
            // Passing the factory method as a callback means the UnityWebRequest is only built
            // when the request's coroutine runs, using the cache picked here.
            var request = new Internal.DownloadRequest(url, checksum, salience, CreateRequestFactoryMethod, cache, type, _timeProvider);

            request.verbose = verbose;

            return request;
        }

        public void StartRequest(IDownloadRequest request, IEnumerable<IDownloadRequest> dependencies)
        {
            // The request and its dependencies must implement IDownloadPriorityRequest, as those
            // from CreateRequest do, or the casts throw.
            if (dependencies == null)
                _handler.QueueRequest((IDownloadPriorityRequest)request);
            else
                _handler.QueueRequest((IDownloadPriorityRequest)request, dependencies.Cast<IDownloadPriorityRequest>());

            if (RequestQueued != null)
                RequestQueued(request);
        }

        public void CancelRequest(IDownloadRequest request)
        {
            // Finished or already cancelled requests are ignored, so a second cancel does nothing.
            // Otherwise the handler drops the request first, and then Cancel aborts any live
            // transfer and raises Cancelled.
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

            // Keeps asking the handler for work until its out parameter reports no running
            // request. Each non-null coroutine is started on this component, so destroying the
            // component stops those downloads too.
            do
            {
                var coroutine = _handler.ExecuteRequest(out running);

                if (coroutine != null)
                    StartCoroutine(coroutine);
            } while (running != null);
        }

        private IFileCache GetCache(string url, Checksum checksum)
        {
            // The Unity cache is checked before the embedded one, so a version held by both is
            // served from the Unity cache. Null means no cache, and the request fetches from the
            // network URL.
            if (_unityFileCache != null && _unityFileCache.IsVersionCached(url, checksum))
                return _unityFileCache;

            if (_embeddedFileCache != null && _embeddedFileCache.IsVersionCached(url, checksum))
                return _embeddedFileCache;

            return null;
        }

        private Request CreateRequestFactoryMethod(Internal.DownloadRequest request)
        {

            var url = request.Cache != null ? request.Cache.GetCachedURL(request.URL, request.Checksum) : request.URL;
            switch (request.Type)
            {
                case DownloadRequestType.Undefined:
                    return Request.Get(url);
                case DownloadRequestType.Raw:
                    return Request.Get(url);
                case DownloadRequestType.Text:
                    return Request.Get(url);
                case DownloadRequestType.Texture:
                    return Request.GetTexture(url);
                case DownloadRequestType.AssetBundle:
                    // Asset bundles take the most specific loader available. A cache that cannot
                    // back LoadFromCacheOrDownload gets a plain fetch. Otherwise a non-zero
                    // checksum uses its version and CRC, a non-default hash uses the hash and CRC,
                    // and anything else gets a plain fetch.
                    if (request.Cache != null && !request.Cache.IsSupportingLoadFromCacheOrDownload)
                        return Request.GetAssetBundle(url);

                    if (request.Checksum != 0)
                        return Request.GetAssetBundle(url, (uint)request.Checksum.version, request.Checksum.crc);

                    if (request.Checksum.hash != default(Hash128))
                        return Request.GetAssetBundle(url, request.Checksum.hash, request.Checksum.crc);

                    return Request.GetAssetBundle(url);
            }

            throw new System.InvalidOperationException(string.Format("Unsupported Request Type={0}", request.Type));
        }
    }
}
