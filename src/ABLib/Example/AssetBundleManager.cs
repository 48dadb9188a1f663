/*
 * Test-only singleton that creates an IAssetBundleService through AssetBundleServiceFactory and
 * forwards asset instantiation to it. Initialize must finish successfully before GetAllNames or
 * InstantiateAsset; both throw InvalidOperationException otherwise. Every InstantiateAsset call
 * bumps LoadAssetCount. That count drives a periodic warning and, past a threshold, an automatic
 * Cleanup, which unloads unused resources and resets the count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.CacheModule;
using BridaFen.DownloadModule;
using BridaFen.DownloadModule.WWW;
using UnityEngine;

namespace BridaFen.ABLib.Example
{
    /// <summary>
    ///   <para>A wrapper for IAssetBundleService, we are using a singleton here!</para>
    /// </summary>
    [Inspect]
    public class AssetBundleManager : MonoBehaviour
    {
        private static AssetBundleManager _instance;

        /// <summary>
        /// The first access creates a GameObject holding the component. Awake runs during
        /// AddComponent, so DontDestroyOnLoad keeps it across scene loads.
        /// </summary>
        public static AssetBundleManager Instance
        {
            get
            {
                if(_instance == null)
                {
                    GameObject holder = new GameObject("AssetBundleManager");
                    _instance = holder.AddComponent<AssetBundleManager>();
                }

                return _instance;
            }
        }

        public bool Initialized { get; private set; }

        [Inspect]
        private IAssetBundleService _assetBundleService = null;

        /// <summary>
        /// Set while the factory is running, so a second Initialize during creation throws instead
        /// of starting another service.
        /// </summary>
        bool _initializing = false;

        [Inspect]
        public int LoadAssetCount { get; private set; }

        int _cleanupWarningPeriod;
        int _autoCleanupTreshold;

        bool _cleaningUp;

        void Awake()
        {
            string message = "/!\\ DO NOT USE THIS COMPONENT IN PRODUCTION, THIS IS MEANT FOR TESTING /!\\";
            Debug.LogError(message);
            DontDestroyOnLoad(gameObject);
        }

        // For the sake of the test we are using the coroutine here.
        public void Initialize(string baseUrl, string platform, int concurency, int cleanupWarningPeriod, int autoCleanupTreshold, string indexUrl, Checksum indexChecksum, Action<Exception> callback)
        {
            // Also rejects re-initialization after a success.
            if(_initializing || Initialized)
            {
                throw new InvalidOperationException();
            }

            _cleanupWarningPeriod = cleanupWarningPeriod;
            _autoCleanupTreshold = autoCleanupTreshold;

            _initializing = true;
            var downloadService = DownloadService.Factory.Create(
            gameObject,
            10,
            0.25f,
            100,
            null
            );

            ICache<String, IAssetBundleResource> cache = new RefCountCache<String, IAssetBundleResource>(0); //No expiration for bundles!
            // Uses default checksums and 10 tries for the index and manifest; everything else
            // comes from AssetBundleLoadConfiguration through the factory's short overload.
            AssetBundleServiceFactory.Create(this, downloadService, baseUrl, default(Checksum), default(Checksum), cache, 10, (e, s) => 
            {
                // On failure _initializing is cleared, so Initialize can be called again on
                // this instance.
                if(e != null)
                {
                    _initializing = false;
                    if(callback != null)
                    {
                        callback(e);
                    }

                    return;
                }

                // The service is stored before Initialized is set, so GetAllNames never sees
                // Initialized without a service.
                _assetBundleService = s;

                Initialized = true;
                _initializing = false;

                if(callback != null)
                {
                    callback(null);
                }
            });
        }

        public IEnumerable<string> GetAllNames()
        {
            if(!Initialized)
            {
                throw new InvalidOperationException();
            }

            return _assetBundleService.AssetDefinitionRepository.DefinitionRepository.GetAllNames();
        }

        public ICancelableOperation InstantiateAsset<T>(
        string assetBundleName,
        string assetName,
        AssetBundlePriorityType priority,
        Action<float> progressCallback,
        Action<Exception, T> callback) where T : UnityEngine.Object
        {
            // Checks the service rather than Initialized; both are set together on success.
            if(_assetBundleService == null)
            {
                throw new InvalidOperationException();
            }

            ++LoadAssetCount;
            // Counts calls, not distinct assets. With a period of 50, the warning fires at calls
            // 50, 100 and 150; a period of 0 makes this modulo throw DivideByZeroException.
            if(LoadAssetCount % _cleanupWarningPeriod == 0)
            {
                Debug.LogWarning(string.Format("We loaded {0} different assets since last clean up, consider calling cleanup periodically!", LoadAssetCount));
            }

            return _assetBundleService.InstantiateAsset<T>(assetBundleName, assetName, true, priority, progressCallback, (e, o) =>
            {
                if(callback != null)
                {
                    callback(e, o);
                }

                // Checked after the caller's callback runs. Each load that completes with the
                // count at or above the threshold starts its own Cleanup, and CleanupCoroutine
                // runs these one after another.
                if(LoadAssetCount >= _autoCleanupTreshold)
                {
                    Debug.LogWarning(string.Format("We loaded {0} different assets since last clean up, trigerring an automatic cleanup...", LoadAssetCount));
                    Cleanup(null);
                }
            });
        }

        public void Cleanup(Action callback = null)
        {
            StartCoroutine(CleanupCoroutine(callback));
        }

        private IEnumerator CleanupCoroutine(Action callback)
        {
            // A cleanup already in progress is waited out frame by frame, so overlapping requests
            // run in sequence and each still invokes its own callback.
            if(_cleaningUp)
            {
                Debug.LogWarning("Waiting on cleanup to complete...");
                while(_cleaningUp)
                {
                    yield return null;
                }
            }

            _cleaningUp = true;

            yield return Resources.UnloadUnusedAssets();
            // The reset happens after UnloadUnusedAssets finishes, so loads counted while the
            // unload was running are cleared too.
            LoadAssetCount = 0;

            _cleaningUp = false;

            if(callback != null)
            {
                callback();
            }
        }
    }
}
