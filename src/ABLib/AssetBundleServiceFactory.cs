/*
 * Builds a ready-to-use IAssetBundleService in steps spread over frames. The public Create
 * overloads fill in defaults and funnel into the last one, which starts CreateCoroutine on the
 * given MonoBehaviour. The defaults are settings from AssetBundleLoadConfiguration, no definition
 * override, and cancellation of started requests turned on. The coroutine loads the asset index,
 * then the platform manifest, and waits on each callback by polling once per frame. Any failure is
 * reported once through callback and ends the sequence. On success it attaches an
 * AssetBundleService component to the context's GameObject and wires it to repositories built from
 * both downloads.
 */
using System;
using BridaFen.CacheModule;
using BridaFen.DownloadModule;
using BridaFen.ABLib.Internal;
using UnityEngine;
using System.Collections;

namespace BridaFen.ABLib
{
    public static class AssetBundleServiceFactory
    {
        /// <summary>
        /// Shortest form: canCancelStartedRequests is true and no definition override is used.
        /// </summary>
        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, Checksum indexChecksum, Checksum manifestChecksum, ICache<String, IAssetBundleResource> cache, int maxTries, Action<Exception, IAssetBundleService> callback)
        {
            Create(context, downloadService, baseURL, indexChecksum, manifestChecksum, cache, maxTries, true, callback);
        }

        /// <summary>
        /// Passes a null definition override, so definitions come from the downloaded manifest.
        /// </summary>
        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, Checksum indexChecksum, Checksum manifestChecksum, ICache<String, IAssetBundleResource> cache, int maxTries, bool canCancelStartedRequests, Action<Exception, IAssetBundleService> callback)
        {
            Create(context, downloadService, baseURL, indexChecksum, manifestChecksum, null, cache, maxTries, canCancelStartedRequests, callback);
        }

        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, Checksum indexChecksum, Checksum manifestChecksum, IAssetBundleDefinitionRepository assetBundleDefinitionRepositoryOverride, ICache<String, IAssetBundleResource> cache, int maxTries, Action<Exception, IAssetBundleService> callback)
        {
            Create(context, downloadService, baseURL, indexChecksum, manifestChecksum, assetBundleDefinitionRepositoryOverride, cache, maxTries, true, callback);
        }

        /// <summary>
        /// Expands to the full parameter list. The index and manifest file names, their compression
        /// flags, the platform folder and the editor simulation flag all come from
        /// AssetBundleLoadConfiguration.
        /// </summary>
        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, Checksum indexChecksum, Checksum manifestChecksum, IAssetBundleDefinitionRepository assetBundleDefinitionRepositoryOverride, ICache<String, IAssetBundleResource> cache, int maxTries, bool canCancelStartedRequests, Action<Exception, IAssetBundleService> callback)
        {
            Create(
            context,
            downloadService,
            baseURL,
            AssetBundleLoadConfiguration.IndexFileName,
            AssetBundleLoadConfiguration.IndexFileCompressed,
            indexChecksum,
            AssetBundleLoadConfiguration.ManifestFileName,
            AssetBundleLoadConfiguration.ManifetFileCompressed,
            manifestChecksum,
            AssetBundleLoadConfiguration.PlatformFolderForAssetBundles,
            assetBundleDefinitionRepositoryOverride,
            cache,
            maxTries,
            canCancelStartedRequests,
            AssetBundleLoadConfiguration.SimulateAssetBundleInEditor,
            callback);
        }

        /// <summary>
        /// Explicit-settings form with canCancelStartedRequests fixed to true.
        /// </summary>
        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, string indexFileName, bool indexCompressed, Checksum indexChecksum, string manifestFileName, bool manifestCompressed, Checksum manifestChecksum, string platform, IAssetBundleDefinitionRepository assetBundleDefinitionRepositoryOverride, ICache<String, IAssetBundleResource> cache, int maxTries, bool simulate, Action<Exception, IAssetBundleService> callback)
        {
            Create(
            context,
            downloadService,
            baseURL,
            indexFileName,
            indexCompressed,
            indexChecksum,
            manifestFileName,
            manifestCompressed,
            manifestChecksum,
            platform,
            assetBundleDefinitionRepositoryOverride,
            cache,
            maxTries,
            true,
            simulate,
            callback);
        }

        /// <summary>
        /// Returns as soon as the coroutine is started, and the result arrives later through
        /// callback. context must stay active and alive for the coroutine to keep running.
        /// </summary>
        public static void Create(MonoBehaviour context, IDownloadService downloadService, String baseURL, string indexFileName, bool indexCompressed, Checksum indexChecksum, string manifestFileName, bool manifestCompressed, Checksum manifestChecksum, string platform, IAssetBundleDefinitionRepository assetBundleDefinitionRepositoryOverride, ICache<String, IAssetBundleResource> cache, int maxTries, bool canCancelStartedRequests, bool simulate, Action<Exception, IAssetBundleService> callback)
        {
            context.StartCoroutine(CreateCoroutine(
            context,
            downloadService,
            baseURL,
            indexFileName,
            indexCompressed,
            indexChecksum,
            manifestFileName,
            manifestCompressed,
            manifestChecksum,
            platform,
            assetBundleDefinitionRepositoryOverride,
            cache,
            maxTries,
            canCancelStartedRequests,
            simulate,
            callback));
        }

        private static IEnumerator CreateCoroutine(MonoBehaviour context, IDownloadService downloadService, String baseURL, string indexFileName, bool indexCompressed, Checksum indexChecksum, string manifestFileName, bool manifestCompressed, Checksum manifestChecksum, string platform, IAssetBundleDefinitionRepository assetBundleDefinitionRepositoryOverride, ICache<String, IAssetBundleResource> cache, int maxTries, bool canCancelStartedRequests, bool simulate, Action<Exception, IAssetBundleService> callback)
        {
            // assetEntryRepository is set from the factory callback and read after the wait, so it
            // is declared outside the inner block.
            IAssetEntryRepository assetEntryRepository = null;
            {
                Exception exception = null;
                // The flag is set last in the callback. If the factory calls back synchronously,
                // the loop below never yields; otherwise the coroutine resumes every frame until
                // the flag flips.
                bool _ = false;
                AssetEntryRepositoryFactory.Create(downloadService, baseURL, indexFileName, indexChecksum, maxTries, indexCompressed, (e, r) => 
                {
                    exception = e;
                    assetEntryRepository = r;
                    _ = true;
                });

                while(!_)
                {
                    yield return null;
                }

                // An index failure stops here, before the manifest request is made.
                if(exception != null)
                {
                    if(callback != null)
                    {
                        callback(exception, null);
                    }
                    yield break;
                }
            }

            IAssetBundleDefinitionRepository assetBundleDefinitionRepository = null;
            IAssetBundleManifest manifest = null;
            {
                Exception exception = null;
                bool _ = false;
                // The manifest is fetched from the platform subfolder,
                // baseURL/platform/manifestFileName, with the same retry limit as the index.
                AssetBundleManifestFactory.Create(downloadService, baseURL, platform, manifestFileName, manifestChecksum, maxTries, manifestCompressed, (e, m) => 
                {
                    exception = e;
                    manifest = m;
                    _ = true;
                });

                while(!_)
                {
                    yield return null;
                }

                if(exception != null)
                {
                    if(callback != null)
                    {
                        callback(exception, null);
                    }
                    yield break;
                }   
            }

            // A non-null definition override is used as given; otherwise definitions come from the
            // downloaded manifest.
            var platformAssetBundleDefinitionRepository = new AssetBundleDefinitionRepository(manifest, platform);

            assetBundleDefinitionRepository = assetBundleDefinitionRepositoryOverride ?? platformAssetBundleDefinitionRepository;

            // Errors from constructing the repositories or from Setup are caught and passed to
            // callback instead of escaping the coroutine.
            try
            {
                var assetDefinitionRepository = new AssetDefinitionRepository(assetBundleDefinitionRepository, assetEntryRepository);
                // Each successful creation adds a new AssetBundleService component to context's
                // GameObject.
                var assetBundleService = context.gameObject.AddComponent<AssetBundleService>();
                // In simulation mode, Setup receives null instead of a download-backed bundle
                // repository, together with simulate set to true.
                var assetBundleRepository = simulate ?
                null :
                new AssetBundleRepository(downloadService, cache, baseURL, canCancelStartedRequests);

                assetBundleService.Setup(assetBundleRepository, assetDefinitionRepository, simulate);

                if(callback != null)
                {
                    callback(null, assetBundleService);
                }
            }
            catch(Exception exc)
            {
                Exception error = exc;
                if(callback != null)
                {
                    callback(error, null);
                }
            }
        }
    }
}
