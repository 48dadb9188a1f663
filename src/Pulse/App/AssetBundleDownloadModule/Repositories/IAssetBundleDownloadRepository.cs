/*
 * Download state and control: a downloading flag, a single-asset-per-frame toggle and a start
 * call.
 */
namespace BridaFen.Pulse.App.AssetBundleDownloadModule.Repositories
{
	public interface IAssetBundleDownloadRepository
    {
        bool IsDownloading { get; }
        
        bool UsingSingleAssetPerFrame { get; }

        void SetSingleAssetPerFrame(bool enable);

        void StartDownloading();
    }
}
