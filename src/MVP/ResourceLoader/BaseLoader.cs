/*
 * Base for typed loaders that keep loaded assets in a name-keyed cache and serve requests either
 * queued or immediately. Load and Unload validate a request and enqueue it by resource name.
 * Update starts at most one queued load and one queued unload coroutine per frame, both
 * implemented by the subclass. Load returns a cached asset as AlreadyLoaded, or returns the
 * response already queued for the same name so callers share one request. Completion comes back
 * through AddToResourceLoaded and RemoveFromResourceLoaded, which update the cache and finalize
 * the queue entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.MVP.ResourceLoader.Messages;
using BridaFen.MVP.Common;

namespace BridaFen.MVP.ResourceLoader
{
	public abstract class BaseLoader<T> : MonoBehaviour, ILoader where T : UnityEngine.Object
    {
		/// <summary>
		/// Maps a name to its loaded asset; the first asset added under a name is kept.
		/// </summary>
		protected Dictionary<string, T> _resourcesLoaded = new Dictionary<string, T>();

		/// <summary>
		/// Keyed by resource name, which lets Load find and share a request that is already queued.
		/// </summary>
		protected UniqueProgressQueue<string, LoadPair> _loadRequestQueue = new UniqueProgressQueue<string, LoadPair>();
		protected UniqueProgressQueue<string, UnloadPair> _unloadRequestQueue = new UniqueProgressQueue<string, UnloadPair>();

		protected virtual void Awake()
        {

        }

		/// <summary>
		/// One load and one unload start per frame, so N queued loads take at least N frames to
		/// begin.
		/// </summary>
		void Update()
		{
			ProcessLoadQueue();
			ProcessUnloadQueue();
		}

		private void ProcessUnloadQueue()
        {
            if (_unloadRequestQueue.WaitingCount <= 0)
                return;

            var pair = _unloadRequestQueue.GetFirstAvailable();
            StartCoroutine(ProcessUnload(pair.UnloadRequest, pair.UnloadResponse));
        }

		private void ProcessLoadQueue()
        {
            if (_loadRequestQueue.WaitingCount <= 0)
                return;

            var pair = _loadRequestQueue.GetFirstAvailable();
            StartCoroutine(ProcessLoad(pair.LoadRequest, pair.LoadResponse));
        }

		public bool IsResourceLoaded(string name)
        {
			return _resourcesLoaded.ContainsKey(name);
		}

        public UnityEngine.Object GetResource(string name)
        {
			if (!_resourcesLoaded.ContainsKey(name))
                return null;

            return _resourcesLoaded[name];
        }

		/// <summary>
		/// If the name is already present the new asset is ignored, but the request is still
		/// finalized.
		/// </summary>
		protected void AddToResourceLoaded(string name, T resource)
        {
			if (!_resourcesLoaded.ContainsKey(name))
				_resourcesLoaded.Add(name, resource);

            FinalizeLoadRequest(name);
        }

		/// <summary>
		/// The unload request is finalized whether or not the name was cached.
		/// </summary>
		protected void RemoveFromResourceLoaded(string name)
        { 
            if (_resourcesLoaded.ContainsKey(name))
				_resourcesLoaded.Remove(name);

            FinalizeUnloadRequest(name);
        }

        protected void FinalizeLoadRequest(string name)
        {
            _loadRequestQueue.FinalizeProgress(name);
        }

        protected void FinalizeUnloadRequest(string name)
        {
            _unloadRequestQueue.FinalizeProgress(name);
        }

        /// <summary>
        /// Invalid requests and cached assets return a response whose state is not Acknowledge.
        /// Otherwise the returned response is the object that the load coroutine updates later.
        /// </summary>
        public LoadResponse Load(ProcessRequest request)
        {
            LoadResponse res = CheckLoadRequest(request);

            if (res.CurrentState != LoadState.Acknowledge)
                return res;

            if (IsResourceLoaded(request.ResourceName))
            {
                res.Update(LoadState.AlreadyLoaded, GetResource(request.ResourceName));
                return res;
            }

            // Example: two Load calls for the same name, made before it finishes, get the very
            // same LoadResponse.
            if(IsRequestedForLoad(request.ResourceName))
            {
                return _loadRequestQueue[request.ResourceName].LoadResponse;
            }

            LoadPair pair = new LoadPair();
            pair.LoadRequest = request;
            pair.LoadResponse = res;

            _loadRequestQueue.Enqueue(request.ResourceName, pair);

            return pair.LoadResponse;
        }

        /// <summary>
        /// Runs the same checks as Load, then ProcessLoadNow runs within this call. A name that is
        /// already queued still returns the queued response instead of loading now.
        /// </summary>
        public LoadResponse LoadNow(ProcessRequest request)
        {
            LoadResponse res = CheckLoadRequest(request);

            if (res.CurrentState != LoadState.Acknowledge)
                return res;

            if (IsResourceLoaded(request.ResourceName))
            {
                res.Update(LoadState.AlreadyLoaded, GetResource(request.ResourceName));
                return res;
            }

            if (IsRequestedForLoad(request.ResourceName))
            {
                return _loadRequestQueue[request.ResourceName].LoadResponse;
            }

			ProcessLoadNow(request, res);

            return res;
        }

		private bool IsRequestedForLoad(string resourceName)
        {
            if (_loadRequestQueue.Contains(resourceName))
                return true;

            return false;
        }

		/// <summary>
		/// Unlike Load, there is no cache or duplicate check here; the request goes straight into
		/// the queue under its name.
		/// </summary>
		public UnloadResponse Unload(ProcessRequest request)
        {
            UnloadResponse res = CheckUnloadRequest(request);

            if (res.CurrentState != UnloadState.Acknowledge)
                return res;

            UnloadPair pair = new UnloadPair();
            pair.UnloadRequest = request;
            pair.UnloadResponse = res;

            _unloadRequestQueue.Enqueue(request.ResourceName, pair);

            return res;
        }

		public UnloadResponse UnloadNow(ProcessRequest request)
        {
            UnloadResponse res = CheckUnloadRequest(request);

            if (res.CurrentState != UnloadState.Acknowledge)
                return res;

            ProcessUnloadNow(request, res);

            return res;
        }

		/// <summary>
		/// The checks run in order, so a request with an Unknown type and an empty name reports
		/// UnsupportedType, not UnknownResource.
		/// </summary>
		protected LoadResponse CheckLoadRequest(ProcessRequest request)
        {
            if (request == null)
                return new LoadResponse(LoadState.NullRequest, "The Request is null");

            if (request.ResourceType == ResourceType.Unknown)
                return new LoadResponse(LoadState.UnsupportedType, "Resource Type is not supported");

            if (!CheckRequestType(request))
                return new LoadResponse(LoadState.UnsupportedType, "Resource Type is not supported");

            if (string.IsNullOrEmpty(request.ResourceName))
                return new LoadResponse(LoadState.UnknownResource, "Null or Empty Resource Name");

            return new LoadResponse(LoadState.Acknowledge);
        }

		protected UnloadResponse CheckUnloadRequest(ProcessRequest request)
        {
            if (request == null)
                return new UnloadResponse(UnloadState.NullRequest, "Null Request");

            if (request.ResourceType == ResourceType.Unknown)
                return new UnloadResponse(UnloadState.UnsupportedType, "Unsupported Resource Type");

            if (!CheckRequestType(request))
                return new UnloadResponse(UnloadState.UnsupportedType, "Unsupported Resource Type");

            if (string.IsNullOrEmpty(request.ResourceName))
                return new UnloadResponse(UnloadState.UnknownResource, "Null or Empty Resource Name");

            return new UnloadResponse(UnloadState.Acknowledge);
        }

		/// <summary>
		/// The subclass decides which ResourceType values it serves.
		/// </summary>
		protected abstract bool CheckRequestType(ProcessRequest request);

		/// <summary>
		/// Completion is reported back through AddToResourceLoaded or FinalizeLoadRequest, which
		/// finalize the queue entry for the name.
		/// </summary>
		protected abstract IEnumerator ProcessLoad(ProcessRequest request, LoadResponse response);
		protected abstract void ProcessLoadNow(ProcessRequest request, LoadResponse response);

        protected abstract IEnumerator ProcessUnload(ProcessRequest request, UnloadResponse response);
		protected abstract void ProcessUnloadNow(ProcessRequest request, UnloadResponse response);
    }
}
