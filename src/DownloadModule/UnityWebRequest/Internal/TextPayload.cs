/*
 * Hands out a buffered download as a string, decoded by the request's DownloadHandlerBuffer
 * whenever Text is read; any other handler type fails the cast.
 */
namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using UnityEngine.Experimental.Networking;

    public class TextPayload : ITextPayload
    {
        private readonly DownloadHandlerBuffer _handler;

        public TextPayload(UnityWebRequest request)
        {
            _handler = (DownloadHandlerBuffer)request.downloadHandler;
        }

        #region ITextPayload

        public string Text { get { return _handler.text; } }

        #endregion ITextPayload
    }
}
