/*
 * Singleton front end over an asset bundle service. Initialize builds an MRU cache, registers it
 * with a time machine component, creates a download service and then asks the factory for the
 * service, which arrives later through a callback. The preload, instantiate and scene methods
 * forward an AssetDescriptor's names to that service and turn thrown exceptions into callback
 * errors. Instantiate and scene loads raise LoadAssetCount, and once it reaches the auto-cleanup
 * threshold a cleanup coroutine resets the count and unloads unused Resources. The _initializing
 * and _cleaningUp flags make reinitialization wait for a cleanup that is already running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BridaFen.ABLib;
using BridaFen.CacheModule;
using BridaFen.Common.Singleton;
using BridaFen.DownloadModule.WWW;
using BridaFen.TimeModule;
using UnityEngine;

namespace BridaFen.Infrastructure.AssetBundles
{
	public class AssetBundleManager : Singleton<AssetBundleManager>
	{
		/// <summary>
		/// Counts instantiate and scene-load requests since the last cleanup. CleanupCoroutine sets
		/// it back to zero.
		/// </summary>
		[Inspect] public int LoadAssetCount { get; private set; }

		/// <summary>
		/// Null until the factory callback supplies it, and null again after Dispose. The
		/// instantiate and LoadScene methods check for this explicitly.
		/// </summary>
		[Inspect]
		IAssetBundleService _assetBundleService;

	    /// <summary>
	    /// Set to true only inside the factory callback. Cleared when reinitialization starts and
	    /// by Dispose.
	    /// </summary>
	    public bool Initialized { get; set; }

	    /// <summary>
	    /// True while UnloadUnusedAssets is running inside CleanupCoroutine.
	    /// </summary>
	    bool _cleaningUp;
		/// <summary>
		/// True from the start of InitializeCoroutine until the factory callback runs or setup
		/// throws.
		/// </summary>
		bool _initializing;

		int _cleanupWarningPeriod;
		/// <summary>
		/// A completed load triggers Cleanup once LoadAssetCount has reached this value. With the
		/// installer's value of 300, the first load that completes with the count at 300 or more
		/// starts a cleanup.
		/// </summary>
		int _autoCleanupTreshold;

		/// <summary>
		/// StartCoroutine runs the coroutine up to its first yield at once, so _initializing is
		/// already true when this returns, and a second call before setup finishes throws.
		/// </summary>
		public void Initialize(string baseURL, uint indexCRC, uint manifestCRC, int concurrency, int cacheCapacity, float cacheExpirationTreshold,
			int cacheSpringThreshold, float cacheSpringStiffness, int cleanupWarningPeriod, int autoCleanupTreshold, Action<Exception> callback)
		{
			if(_initializing)
				throw new Exception("Already initializing!");

			StartCoroutine(InitializeCoroutine(baseURL, indexCRC, manifestCRC, concurrency, cacheCapacity, cacheExpirationTreshold, 
				cacheSpringThreshold, cacheSpringStiffness, cleanupWarningPeriod, autoCleanupTreshold, callback));
		}

		IEnumerator InitializeCoroutine(string baseURL, uint indexCRC, uint manifestCRC, int concurrency, int cacheCapacity, float cacheExpirationTreshold,
			int cacheSpringThreshold, float cacheSpringStiffness, int cleanupWarningPeriod, int autoCleanupTreshold, Action<Exception> callback)
		{
			_initializing = true;

			// Waits one frame at a time until a running cleanup finishes, so the old service is
			// not torn down while assets are being unloaded.
			if(_cleaningUp)
				while(_cleaningUp)
					yield return null;

			// On reinitialization the old service is disposed and unused assets are unloaded
			// before Initialized is cleared.
			if(Initialized)
			{
				if(_assetBundleService != null)
					_assetBundleService.Dispose();

				_assetBundleService = null;

			    yield return Resources.UnloadUnusedAssets();

                Initialized = false;
			}

			// The thresholds are stored before the new service exists, so the load callbacks use
			// the new values.
			_cleanupWarningPeriod = cleanupWarningPeriod;
			_autoCleanupTreshold = autoCleanupTreshold;

			try
			{
				var cache = new MRUCache<string, IAssetBundleResource>(cacheCapacity, cacheExpirationTreshold, cacheSpringThreshold, cacheSpringStiffness);

				// Reuses an ITimeMachine component already on this object and adds a
				// UnityTimeMachineDecorator only when there is none.
				var timeMachine = (gameObject.GetComponent(typeof(ITimeMachine)) as ITimeMachine) ??
					gameObject.AddComponent<global::BridaFen.TimeModule.UnityTimeMachineDecorator>();

				timeMachine.Register(cache);

				var downloadService = DownloadService.Factory.Create(gameObject, concurrency, 0.25f, 100u, null);

				// The service arrives asynchronously through this callback. The callback stores
				// the service, reports to the caller, sets Initialized and clears _initializing.
				AssetBundleServiceFactory.Create(this, downloadService, baseURL, indexCRC, manifestCRC, cache, 10, false, 
					(e, s) =>
					{
						if (e != null && callback != null)
							callback(e);

					    _assetBundleService = s;

                        if (callback != null)
                            callback(null);

                        Initialized = true;
					    _initializing = false;
					});
			}
			catch(Exception error)
			{
				// A synchronous setup failure clears the in-progress flag so Initialize can be
				// called again, and Initialized stays false.
				_initializing = false;

				if(error != null)
					if (callback != null)
						callback(error);
			}
        }

        /// <summary>
        /// Any exception, including the one raised when the service is not set yet, goes to the
        /// callback, and the method returns null.
        /// </summary>
        public ICancelableOperation PreloadAsset<T>(AssetDescriptor asset, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null)
        {
            try
            {
                return _assetBundleService.PreloadAsset<T>(asset.bundleName, asset.assetName, priority, progressCallback, callback);
            }
            catch (Exception error)
            {
                if (callback != null)
                    callback(error);
            }

            return null;
        }

        /// <summary>
        /// Builds one Type entry per asset, all equal to T. For example, 3 assets give [T, T, T].
        /// It then delegates to the descriptor-and-type overload.
        /// </summary>
        public ICancelableOperation PreloadAssets<T>(AssetDescriptor[] assets, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null)
        {
            var types = new Type[assets.Length];

            var type = typeof (T);
            for (int i = 0; i < types.Length; i++)
                types[i] = type;

            return PreloadAssets(assets, types, priority, progressCallback, callback);
        }

	    /// <summary>
	    /// The coroutine runs its loop before its first yield, so ops already holds one entry per
	    /// asset when returned. An entry is null where a preload threw.
	    /// </summary>
	    public List<ICancelableOperation> PreloadAssets<T>(List<AssetDescriptor> assets, int waitLimit = 0, float timeLimit = 0f, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action callback = null)
	    {
            var ops = new List<ICancelableOperation>();

            StartCoroutine( PreloadAssets<T>( assets, ops, waitLimit, timeLimit, priority, progressCallback, callback ) );

            return ops;
	    }

        IEnumerator PreloadAssets<T>(List<AssetDescriptor> assets, List<ICancelableOperation> ops, int waitLimit = 0, float timeLimit = 0f, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action callback = null)
        {
            // An empty list completes at once.
            if ( assets.Count == 0 )
            {
                if ( callback != null )
                    callback();

                yield break;
            }

            var downloaded = 0;

            // Example: with 5 assets and waitLimit 8, the limit becomes 5. With waitLimit 2, the
            // callback fires on the second completion. With 0, it fires on the first completion.
            waitLimit = Mathf.Clamp( waitLimit, 0, assets.Count );

            // Makes sure the caller's callback fires only once, whether the count or the time
            // limit gets there first.
            var ready = false;

            for ( var i = 0; i < assets.Count; i++ )
            {
                ops.Add( PreloadAsset<T>( assets[i], priority, progressCallback, error =>
                {
                    // Successes and errors both count as completions.
                    downloaded++;

                    if ( !ready && downloaded >= waitLimit )
                    {
                        ready = true;

                        if ( callback != null )
                            callback();
                    }
                } ) );
            }

            // With timeLimit at 0, only completions can fire the callback. Otherwise it fires
            // after timeLimit seconds if it has not fired yet.
            if ( timeLimit > 0f )
            {
                yield return new UnityEngine.WaitForSeconds( timeLimit );

                if ( !ready )
                {
                    ready = true;

                    if ( callback != null )
                        callback();
                }
            }
        }

	    public ICancelableOperation PreloadAssets(string[] bundleNames, string[] assetNames, Type[] assetTypes, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null)
		{
			try
			{
				return _assetBundleService.PreloadAssets(bundleNames, assetNames, assetTypes, priority, progressCallback, callback);
			}
			catch(Exception error)
			{
				// On failure the callback gets one copy of the error per bundle name, or an empty
				// array when bundleNames is null.
				var count = bundleNames == null ? 0 : bundleNames.Length;

				if(callback != null)
				{
					var errors = new Exception[count];
					for(int i = 0; i < errors.Length; i++)
						errors[i] = error;

					callback(errors);
				}
			}

			return null;
		}

		/// <summary>
		/// Splits the descriptors into parallel bundle-name and asset-name arrays in the same order
		/// as assetTypes.
		/// </summary>
		public ICancelableOperation PreloadAssets(AssetDescriptor[] assets, Type[] assetTypes, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null)
		{
			try
			{
				var bundleNames = assets.Select( d => d.bundleName ).ToArray();
				var assetNames = assets.Select( d => d.assetName ).ToArray();

				return _assetBundleService.PreloadAssets(bundleNames, assetNames, assetTypes, priority, progressCallback, callback);
			}
			catch(Exception error)
			{
				var count = assets == null ? 0 : assets.Length;

				if(callback != null)
				{
					var errors = new Exception[count];
					for(int i = 0; i < errors.Length; i++)
						errors[i] = error;

					callback(errors);
				}
			}

			return null;
		}

        public ICancelableOperation InstantiateAsset<T>(AssetDescriptor asset, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object
        {
            // Defaults to the origin with no rotation.
            return InstantiateAsset(asset, priority, progressCallback, callback, Vector3.zero, Quaternion.identity);
        }

		public ICancelableOperation InstantiateAsset<T>(AssetDescriptor asset, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
		{
			// Defaults to a synchronous load.
			return InstantiateAsset(asset, false, priority, progressCallback, callback, position, rotation);
		}

		public ICancelableOperation InstantiateAsset<T>(AssetDescriptor asset, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
		{
			try
			{
				// The explicit check makes an uninitialized call report InvalidOperationException
				// through the callback.
				if (_assetBundleService == null)
				    throw new InvalidOperationException("AssetBundleService not initialized.");

                // Counted when requested. The cleanup check runs in the completion wrapper after
                // the caller's callback has run.
                ++LoadAssetCount;

				return _assetBundleService.InstantiateAsset<T>(asset.bundleName, asset.assetName, loadAsynchronously, priority, progressCallback, (e, a) =>
				{
					if (callback != null)
						callback(e, a);

                    if (LoadAssetCount >= _autoCleanupTreshold)
                        Cleanup();
				}, 
				position, rotation);
			}
			catch(Exception error)
			{
				if (callback != null)
					callback(error, null);
			}

			return null;
		}

        public ICancelableOperation InstantiateSubAsset<T>(AssetDescriptor asset, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback) where T : UnityEngine.Object
        {
            return InstantiateSubAsset(asset, priority, progressCallback, callback, Vector3.zero, Quaternion.identity);
        }

		public ICancelableOperation InstantiateSubAsset<T>(AssetDescriptor asset, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
		{
            return InstantiateSubAsset(asset, false, priority, progressCallback, callback, position, rotation);
		}

        public ICancelableOperation InstantiateSubAsset<T>(AssetDescriptor asset, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception, T> callback, Vector3 position, Quaternion rotation) where T : UnityEngine.Object
        {
            try
            {
                if (_assetBundleService == null)
                    throw new InvalidOperationException("AssetBundleService not initialized.");

                ++LoadAssetCount;

                // Same flow as InstantiateAsset, but the descriptor's subAssetName is also passed
                // on.
                return _assetBundleService.InstantiateSubAsset<T>(asset.bundleName, asset.assetName, asset.subAssetName, loadAsynchronously, priority, progressCallback, (e, a) =>
                {
                    if ( callback != null )
                        callback( e, a );

                    if ( LoadAssetCount >= _autoCleanupTreshold )
                        Cleanup();
                },
                position, rotation );
            }
            catch ( Exception error )
            {
                if ( callback != null )
                    callback( error, null );
            }

            return null;
        }

		public ICancelableOperation PreloadScene(AssetDescriptor asset, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception> callback = null)
		{
			try
			{
				return _assetBundleService.PreloadScene(asset.bundleName, asset.assetName, priority, progressCallback, callback);
			}
			catch(Exception error)
			{
				if(callback != null)
					callback(error);
			}

			return null;
		}

		public ICancelableOperation PreloadScenes(AssetDescriptor[] assets, AssetBundlePriorityType priority = AssetBundlePriorityType.Background, Action<float> progressCallback = null, Action<Exception[]> callback = null)
		{
			try
			{
				var bundleNames = assets.Select( d => d.bundleName ).ToArray();
				var assetNames = assets.Select( d => d.assetName ).ToArray();

				return _assetBundleService.PreloadScenes(bundleNames, assetNames, priority, progressCallback, callback);
			}
			catch(Exception error)
			{
				// The error array has one slot per descriptor, or none when assets is null.
				var count = assets == null ? 0 : assets.Length;

				if(callback != null)
				{
					var errors = new Exception[count];
					for(int i = 0; i < errors.Length; i++)
						errors[i] = error;

					callback(errors);
				}
			}

			return null;
		}

		public ICancelableOperation LoadScene(AssetDescriptor asset, bool additive, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback)
		{
			// Defaults to a synchronous scene load.
			return LoadScene(asset, additive, false, priority, progressCallback, callback);
		}

		public ICancelableOperation LoadScene(AssetDescriptor asset, bool additive, bool loadAsynchronously, AssetBundlePriorityType priority, Action<float> progressCallback, Action<Exception> callback)
		{
		    // Without a service, the error goes to the callback if one is given. Otherwise
		    // InvalidOperationException is thrown.
		    if (_assetBundleService == null)
		    {
                if (callback != null)
                    callback(new Exception("AssetBundleService not initialized."));

                else throw new InvalidOperationException();

                return null;
            }
            
			++LoadAssetCount;

			return _assetBundleService.LoadScene(asset.bundleName, asset.assetName, additive, loadAsynchronously, priority, progressCallback, e =>
				{
					if (callback != null)
						callback(e);

                    if (LoadAssetCount >= _autoCleanupTreshold)
                        Cleanup();
                });
		}

		/// <summary>
		/// Stopping all coroutines also cancels any initialization or cleanup in progress, which is
		/// why _cleaningUp is reset afterwards. The fresh Cleanup is started last so that
		/// StopAllCoroutines does not stop it.
		/// </summary>
		public void Dispose()
		{
            Initialized = false;

			_initializing = false;

			// The service is disposed only when it has a repository, but the reference is dropped
			// either way.
			if(_assetBundleService != null && _assetBundleService.AssetBundleRepository != null)
				_assetBundleService.Dispose();

			_assetBundleService = null;

			StopAllCoroutines();

			_cleaningUp = false;

			Cleanup();
		}

		public void Cleanup(Action callback = null)
		{
			StartCoroutine(this.CleanupCoroutine(callback));
		}

		IEnumerator CleanupCoroutine(Action callback)
		{
			// A second Cleanup call while one is running calls back at once, without waiting for
			// the unload to finish.
			if (_cleaningUp)
			{
				if (callback != null)
					callback();

				yield break;
			}

			_cleaningUp = true;

		    // The count is reset before the unload, so loads requested during it count toward the
		    // next cleanup.
		    LoadAssetCount = 0;

            yield return Resources.UnloadUnusedAssets();

			_cleaningUp = false;

			if (callback != null)
				callback();
		}
	}
}
