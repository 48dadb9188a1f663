/*
 * Get either registers one more use of a cached resource, or first gets references to every
 * dependency and then builds and caches a new resource. Either way, the caller receives a fresh
 * reference that raises the resource's priority. When the cache gives a resource back,
 * HandleReturned disposes it, which unloads the bundle and releases its dependency references, and
 * then raises AssetBundleReturned.
 */
using System;
using System.Linq;
using BridaFen.CacheModule;
using BridaFen.DownloadModule;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// Loads bundles on demand with their dependencies and keeps them in the cache; a bundle the
	/// cache gives back is unloaded.
	/// </summary>
	public class AssetBundleRepository : IAssetBundleRepository {
		readonly IDownloadService _downloadService;
		readonly ICache<string, IAssetBundleResource> _cache;
		readonly string _baseURL;
		readonly bool _canCancelStartedRequests;

		public event Action<AssetBundleDefinition> AssetBundleAdded;
		public event Action<AssetBundleDefinition> AssetBundleReturned;

		public AssetBundleRepository (IDownloadService downloadService, ICache<string, IAssetBundleResource> cache, string baseURL, bool canCancelStartedRequests) {
			_downloadService = downloadService;
			_cache = cache;
			_baseURL = baseURL;
			_canCancelStartedRequests = canCancelStartedRequests;
			// The return handler is wired up in the constructor, so that every resource added
			// later is unloaded when the cache gives it back.
			_cache.Initialize (HandleReturned);
		}

		public IAssetBundleReference Get (AssetBundleDefinition definition, AssetBundlePriorityType priority = AssetBundlePriorityType.Medium) {
			IAssetBundleResource resource;
			if (_cache.GetResource (definition.name, out resource)) {
				_cache.RegisterResource (resource);
			} else {
				// Dependencies are got first and recursively, so each new resource holds its own
				// references to them, and the references are passed in ready for the resource to
				// subscribe to.
				var dependencies = definition.dependencies.Select (d => Get (d, priority)).ToArray ();
				resource = new AssetBundleResource (definition, _downloadService, _baseURL, dependencies, _canCancelStartedRequests);
				_cache.AddResource (definition.name, resource);
				if (AssetBundleAdded != null) {
					AssetBundleAdded (definition);
				}
			}
			// Salience is one more than the priority's integer value, so every claim adds at least
			// 1 to the download salience.
			return new AssetBundleReference (resource, _cache, (int)priority, (uint)priority + 1);
		}

		public void Clear () {
			// Asks the cache to free its whole current weight, which sends every resource it holds
			// through HandleReturned.
			_cache.Free (_cache.TotalWeight, true);
		}

		void HandleReturned (string name, IAssetBundleResource resource) {
			var disposable = resource as IDisposable;
			if (disposable != null) {
				disposable.Dispose ();
			}
			if (AssetBundleReturned != null) {
				AssetBundleReturned (resource.Definition);
			}
		}
	}
}
