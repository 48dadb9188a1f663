/*
 * Hands out the bytes of a buffered download, read from the request's DownloadHandlerBuffer
 * whenever Raw is accessed; any other handler type fails the cast.
 */
namespace BridaFen.DownloadModule.UnityWebRequest.Internal
{
    using UnityEngine.Experimental.Networking;

    public class RawPayload : IRawPayload
    {
        private readonly DownloadHandlerBuffer _handler;

        public RawPayload(UnityWebRequest request)
        {
            _handler = (DownloadHandlerBuffer)request.downloadHandler;
        }

        #region IRawPayload

        public byte[] Raw { get { return _handler.data; } }

        #endregion IRawPayload
    }
}
