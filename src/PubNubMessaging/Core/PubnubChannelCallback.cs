/*
 * Groups the message, error, connect and disconnect callbacks for one channel; the constructor
 * leaves all four null until a caller assigns them.
 */
using System;
namespace PubNubMessaging.Core
{
    internal class PubnubChannelCallback<T>
    {
        public Action<T> Callback;
        public Action<PubnubClientError> ErrorCallback;
        public Action<T> ConnectCallback;
        public Action<T> DisconnectCallback;

        public PubnubChannelCallback ()
        {
            Callback = null;
            ConnectCallback = null;
            DisconnectCallback = null;
            ErrorCallback = null;
        }
    }
}
