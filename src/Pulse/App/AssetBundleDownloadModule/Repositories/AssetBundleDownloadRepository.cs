/*
 * Tracks whether a download pass is running and holds a single-asset-per-frame flag.
 * StartDownloading launches a coroutine through the injected runner only while no pass is running,
 * and that coroutine clears IsDownloading when it ends. Calls alternate: odd-numbered passes end
 * without yielding, and even-numbered ones wait two frames first.
 */
using BridaFen.Pulse.App.Controllers;
using BridaFen.Pulse.App.Factories;
using UnityEngine;

namespace BridaFen.Pulse.App.AssetBundleDownloadModule.Repositories
{
    using System.Collections;

    public class AssetBundleDownloadRepository : IAssetBundleDownloadRepository
    {
        private CoroutineFactory _routineRunner;
        public bool IsDownloading { get; private set; }
        public bool UsingSingleAssetPerFrame { get; private set; }
        private int downloadCount;

        public AssetBundleDownloadRepository(CoroutineFactory routineRunner)
        {
            _routineRunner = routineRunner;
            IsDownloading = false;
            UsingSingleAssetPerFrame = false;
        }

        public void SetSingleAssetPerFrame(bool enable)
        {
            UsingSingleAssetPerFrame = enable;
        }

        public void StartDownloading()
        {
            if (!IsDownloading)
            {
                IsDownloading = true;
                // The flag is raised before the coroutine starts, so a second call made during the
                // same pass does nothing.
                _routineRunner.StartCoroutine(StartDownloadCoroutine());
            }
        }

        private IEnumerator StartDownloadCoroutine()
        {
            // Example: the first pass sets the count to 1 and ends at once. The second sets it to
            // 2, resets it to 0, and yields twice before clearing the flag.
            downloadCount++;
            if (downloadCount % 2 == 0)
            {
                downloadCount = 0;

                yield return 0;
                yield return 0;
            }
            IsDownloading = false;
        }
    }
}
