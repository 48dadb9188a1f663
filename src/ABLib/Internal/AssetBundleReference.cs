/*
 * A claim adds its load priority and salience to the resource when it is built, and takes the same
 * amounts away on its first Dispose only. It then removes the resource from the cache, if the
 * cache still holds this exact resource under its name.
 */
using BridaFen.CacheModule;

namespace BridaFen.ABLib.Internal {
	/// <summary>
	/// One claim on a cached bundle; disposing it gives the claim and its priority back once.
	/// </summary>
	public class AssetBundleReference : IAssetBundleReference {
		readonly ICache<string, IAssetBundleResource> _cache;
		readonly int _loadPriority;
		readonly uint _salience;
		bool _disposed;

		public AssetBundleReference (IAssetBundleResource resource, ICache<string, IAssetBundleResource> cache, int loadPriority, uint salience) {
			Resource = resource;
			_cache = cache;
			_loadPriority = loadPriority;
			_salience = salience;
			resource.IncreasePriority (loadPriority, salience);
		}

		public IAssetBundleResource Resource { get; private set; }

		public void Dispose () {
			if (_disposed) {
				return;
			}
			_disposed = true;
			Resource.DecreasePriority (_loadPriority, _salience);
			IAssetBundleResource held;
			// The identity check stops an old claim from unregistering a different resource that
			// was later cached under the same name.
			if (_cache.GetResource (Resource.Name, out held) && held == Resource) {
				_cache.UnregisterResource (Resource);
			}
		}
	}
}
