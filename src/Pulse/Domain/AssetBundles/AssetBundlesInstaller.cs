/*
 * Sets up the AssetBundleManager singleton with fixed tuning values and a URL built from the CDN
 * base, a path format and the asset version. Initialize stores the caller's success and error
 * callbacks and starts the manager. OnComplete routes the manager's completion result to one of
 * those callbacks.
 */
using System;
using BridaFen.ABLib;
using BridaFen.Common.Singleton;
using BridaFen.Infrastructure.AssetBundles;
using Zenject;

namespace BridaFen.Pulse.Domain.AssetBundles
{
    public class AssetBundlesInstaller
    {
        /// <summary>
        /// The {0} placeholder takes the asset version.
        /// </summary>
        const string assetBundlesServerPathFormat = "assetbundles/{0}";
        private int CacheCapacity;
        /// <summary>
        /// Passed to the MRU cache as its expiration threshold.
        /// </summary>
        private float CacheExpirationThreshold = 30f;

        string AssetBundlesUrlFormat
        {
            get
            {
                return AppConfig.URLcdn + assetBundlesServerPathFormat;
            }
        }

        string Platform { get; set; }

        int Concurrency
        {
            get
            {
                return 10;
            }
        } 

        uint IndexCRC
        {
            get
            {
                return 0;
            }
        }

        uint ManifestCRC
        {
            get
            {
                return 0;
            }
        }

        int CacheSpringThreshold
        {
            get
            {
                return 30;
            }
        }

        float CacheSpringStiffness 
        { 
            get
            { 
                return 0.5f; 
            }
        }

        int CleanupWarningPeriod
        {
            get
            {
                return 100;
            }
        }

        int AutoCleanupThreshold
        {
            get
            {
                // The manager starts a cleanup when a load completes with its load count at or
                // above this value.
                return 300;
            }
        }

        int AssetsVersion { get; set; }

        Action OnSuccessCallback { get; set; }

        Action<Exception> OnErrorCallback { get; set; }
        
        public void Initialize( int assetVersion, Action successCallback, Action<Exception> errorCallback )
        {
            AssetsVersion = assetVersion;
            Platform = AssetBundleLoadConfiguration.PlatformFolderForAssetBundles;

            OnSuccessCallback = successCallback;
            OnErrorCallback = errorCallback;

            // Example: version 12 gives URLcdn followed by "assetbundles/12".
            var assetBundlesUrl = string.Format( AssetBundlesUrlFormat, assetVersion );

            Singleton<AssetBundleManager>.instance.Initialize( assetBundlesUrl, IndexCRC, ManifestCRC, Concurrency, CacheCapacity, CacheExpirationThreshold,
                CacheSpringThreshold, CacheSpringStiffness, CleanupWarningPeriod, AutoCleanupThreshold, OnComplete );
        }

        private void OnComplete( Exception e )
        {
            // An error goes only to the error callback. The success callback runs only when the
            // manager reports no exception.
            if ( e != null )
            {
                if ( OnErrorCallback != null )
                    OnErrorCallback( e );

                return;
            }
            else
            {
                if ( OnSuccessCallback != null )
                    OnSuccessCallback();
            }
        }
    }
}
