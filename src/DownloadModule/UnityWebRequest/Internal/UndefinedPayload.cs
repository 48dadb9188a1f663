/*
 * Lets a request with an undefined type be read as any payload kind from its buffered bytes. Raw
 * and Text read the buffer directly, while Texture and AssetBundle decode the bytes again on every
 * access.
 */
using UnityEngine;

namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using UnityEngine.Experimental.Networking;

    public class UndefinedPayload : IAssetBundlePayload, IRawPayload, ITextPayload, ITexturePayload
    {
        private DownloadHandlerBuffer _handler;

        public UndefinedPayload(UnityWebRequest request)
        {
            _handler = (DownloadHandlerBuffer)request.downloadHandler;
        }

        #region IRawPayload

        public byte[] Raw { get { return _handler.data; } }

        #endregion IRawPayload

        #region ITextPayload

        public string Text { get { return _handler.text; } }

        #endregion ITextPayload

        #region ITexturePayload

        public UnityEngine.Texture2D Texture
        {
            get
            {
                // Each read allocates a new Texture2D, and LoadImage resizes this 0x0 placeholder
                // to the image's dimensions.
                var t = new UnityEngine.Texture2D(0, 0);
                t.LoadImage(_handler.data);
                return t;
            }
        }

        #endregion ITexturePayload

        #region IAssetBundlePayload

        public AssetBundle AssetBundle { get { return AssetBundle.LoadFromMemory(_handler.data); } }

        #endregion IAssetBundlePayload
    }
}
