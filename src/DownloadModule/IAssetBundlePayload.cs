/*
 * Download payload that carries a loaded Unity AssetBundle.
 */
using UnityEngine;

namespace BridaFen.DownloadModule {
    public interface IAssetBundlePayload : IPayload {
        AssetBundle AssetBundle { get; }
    }
}
