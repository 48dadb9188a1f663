/*
 * Downloads and loads one bundle as soon as it is built. It subscribes to its dependencies first,
 * then creates the request for the base URL plus the definition's URL and starts it. Priority and
 * salience are summed over all claims and pushed to download requests only while they have not
 * started. Completed is raised once, when the bundle's own request has finished and every
 * dependency reports IsCompleted. Dispose cancels or unloads the bundle and releases the
 * dependency references.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaFen.DownloadModule;
using UnityEngine;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// One bundle being downloaded or loaded, holding its dependencies while it lives. It is
	/// complete when it and every dependency are.
	/// </summary>
	public class AssetBundleResource : IAssetBundleResource, IDisposable {
		readonly IDownloadService _downloadService;
		readonly IAssetBundleReference[] _dependencies;
		readonly bool _canCancelStartedRequest;
		Exception _error;
		bool _loaded;
		bool _completedRaised;
		int _loadPriority;
		uint _salience;

		public event Action<Exception, IAssetBundleResource> Completed;
		public event Action<IAssetBundleResource, float> ProgressChanged;

		public AssetBundleResource (AssetBundleDefinition definition, IDownloadService downloadService, string baseURL, IAssetBundleReference[] dependencies, bool canCancelStartedRequest) {
			Definition = definition;
			_downloadService = downloadService;
			_dependencies = dependencies;
			_canCancelStartedRequest = canCancelStartedRequest;
			foreach (var dependency in _dependencies) {
				// A dependency that has already finished raises no event. The CheckCompleted run
				// when this bundle's own request completes still sees it as complete.
				dependency.Resource.Completed += HandleDependencyCompleted;
			}
			// The URL is the base, a slash, and the definition's URL; for example, base "b" and
			// URL "ios/ui" give "b/ios/ui". The bundle checksum goes along with the request.
			Request = downloadService.CreateRequest (string.Format ("{0}/{1}", baseURL, definition.url), definition.checksum, 0u, DownloadRequestType.AssetBundle);
			Request.Completed += HandleRequestCompleted;
			downloadService.StartRequest (Request, null);
		}

		public string Name {
			get { return Definition.name; }
		}

		public AssetBundleDefinition Definition { get; private set; }

		public IEnumerable<IAssetBundleResource> Dependencies {
			get { return _dependencies.Select (d => d.Resource); }
		}

		public IDownloadRequest Request { get; private set; }

		public AssetBundle AssetBundle { get; private set; }

		public Exception Error {
			// This bundle's own error comes first; otherwise the first error found among the
			// dependencies, checked recursively, is reported.
			get { return _error ?? _dependencies.Select (d => d.Resource.Error).FirstOrDefault (e => e != null); }
		}

		public bool IsCompleted {
			// The check is recursive, because each dependency resource requires its own
			// dependencies to be complete as well.
			get { return _loaded && _dependencies.All (d => d.Resource.IsCompleted); }
		}

		public float Progress {
			get {
				float own = _loaded ? 1f : Request.Progress;
				// Progress is the plain mean over this bundle and its direct dependencies; for
				// example, own progress 0.5 with dependencies at 1 and 0 gives (0.5+1+0)/3 = 0.5.
				return (own + _dependencies.Sum (d => d.Resource.Progress)) / (1 + _dependencies.Length);
			}
		}

		public void IncreasePriority (int loadPriority, uint downloadSalience) {
			_loadPriority += loadPriority;
			_salience += downloadSalience;
			UpdateSalience ();
		}

		public void DecreasePriority (int loadPriority, uint downloadSalience) {
			_loadPriority -= loadPriority;
			_salience -= downloadSalience;
			UpdateSalience ();
		}

		void UpdateSalience () {
			// A request that has started, finished or been cancelled keeps its salience. Only a
			// pending one is reordered.
			if (!Request.IsStarted && !Request.IsCompleted && !Request.IsCancelled) {
				Request.Salience = _salience;
			}
			foreach (var dependency in _dependencies) {
				var request = dependency.Resource.Request;
				// A dependency's salience is only raised to match this bundle, never lowered,
				// because other bundles may share that dependency.
				if (!request.IsStarted && !request.IsCompleted && !request.IsCancelled && request.Salience < _salience) {
					request.Salience = _salience;
				}
			}
		}

		void HandleRequestCompleted (Exception e, IPayload payload) {
			_error = e;
			if (e == null) {
				var bundlePayload = payload as IAssetBundlePayload;
				AssetBundle = bundlePayload != null ? bundlePayload.AssetBundle : null;
				// A download with no error that yields no bundle is still treated as failed, so
				// callers never get a null bundle without an error.
				if (AssetBundle == null) {
					_error = new Exception (string.Format ("Unable to load asset bundle {0}", Name));
				}
			}
			// Loaded is set even on failure, so the resource can still become complete and
			// Completed can carry the error.
			_loaded = true;
			RaiseProgress ();
			CheckCompleted ();
		}

		void HandleDependencyCompleted (Exception e, IAssetBundleResource resource) {
			RaiseProgress ();
			CheckCompleted ();
		}

		void RaiseProgress () {
			if (ProgressChanged != null) {
				ProgressChanged (this, Progress);
			}
		}

		void CheckCompleted () {
			// The guard raises Completed once only, even though each dependency's completion runs
			// this check again.
			if (_completedRaised || !IsCompleted) {
				return;
			}
			_completedRaised = true;
			if (Completed != null) {
				Completed (Error, this);
			}
		}

		/// <summary>
		/// Unloads the bundle, stops a download still running when allowed, and lets go of the
		/// dependencies.
		/// </summary>
		public void Dispose () {
			// A pending request is always cancelled. A request already under way is cancelled only
			// when the repository allows cancelling started requests.
			if (!Request.IsCompleted && !Request.IsCancelled && (_canCancelStartedRequest || !Request.IsStarted)) {
				_downloadService.CancelRequest (Request);
			}
			if (AssetBundle != null) {
				// Unload(false) frees the bundle but leaves objects already loaded or instantiated
				// from it alive.
				AssetBundle.Unload (false);
				AssetBundle = null;
			}
			foreach (var dependency in _dependencies) {
				// The handler is removed before the reference is released, so a dependency that
				// finishes later no longer calls into this disposed resource.
				dependency.Resource.Completed -= HandleDependencyCompleted;
				dependency.Dispose ();
			}
		}

		public override string ToString () {
			return Name;
		}
	}
}
