/*
 * Hands out the texture decoded by the request's DownloadHandlerTexture, which GetTexture requests
 * provide; the constructor cast throws for any other handler type.
 */
namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using UnityEngine.Experimental.Networking;

    public class TexturePayload : ITexturePayload
    {
        private readonly DownloadHandlerTexture _handler;

        public TexturePayload(UnityWebRequest request)
        {
            _handler = (DownloadHandlerTexture)request.downloadHandler;
        }

        #region ITexturePayload

        public UnityEngine.Texture2D Texture { get { return _handler.texture; } }

        #endregion ITexturePayload
    }
}
