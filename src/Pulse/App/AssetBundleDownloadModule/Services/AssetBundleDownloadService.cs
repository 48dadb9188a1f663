/*
 * Passes asset bundle download control straight to the injected repository. The two flags are read
 * from it on every access and the two calls are forwarded unchanged, so all download state lives
 * in the repository and this service keeps none of its own.
 */
using BridaFen.Pulse.App.AssetBundleDownloadModule.Repositories;

namespace BridaFen.Pulse.App.AssetBundleDownloadModule.Services
{
    public class AssetBundleDownloadService : IAssetBundleDownloadService
    {
        IAssetBundleDownloadRepository _assetBundleDownloadRepository;

        public AssetBundleDownloadService(IAssetBundleDownloadRepository assetBundleDownloadRepository)
        {
            _assetBundleDownloadRepository = assetBundleDownloadRepository;
        }

        public bool IsDownloading => _assetBundleDownloadRepository.IsDownloading;

        public bool UsingSingleAssetPerFrame => _assetBundleDownloadRepository.UsingSingleAssetPerFrame;

        public void SetSingleAssetPerFrame(bool enable)
        {
            _assetBundleDownloadRepository.SetSingleAssetPerFrame(enable);
        }

        public void StartDownloading()
        {
            _assetBundleDownloadRepository.StartDownloading();
        }
    }
}
