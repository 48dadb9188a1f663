/*
 * Exposes the asset bundle from a bundle download by reading the request's
 * DownloadHandlerAssetBundle each time AssetBundle is accessed; the constructor cast throws for
 * any other handler.
 */
using UnityEngine;

namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using UnityEngine.Experimental.Networking;

    public class AssetBundlePayload : IAssetBundlePayload
    {
        private readonly DownloadHandlerAssetBundle _handler;

        public AssetBundlePayload(UnityWebRequest request)
        {
            _handler = (DownloadHandlerAssetBundle)request.downloadHandler;
        }

        #region IAssetBundlePayload

        public AssetBundle AssetBundle { get { return _handler.assetBundle; } }

        #endregion IAssetBundlePayload
    }
}
