/*
 * The same members as the download repository: a busy flag, a per-frame toggle and a start call.
 */
namespace BridaFen.Pulse.App.AssetBundleDownloadModule.Services
{
	public interface IAssetBundleDownloadService
	{
		bool IsDownloading { get; }
		
		bool UsingSingleAssetPerFrame { get; }

		void SetSingleAssetPerFrame(bool enable);

		void StartDownloading();
	}
}
