/*
 * Holds a success callback, an error callback and a channel list, all null until a caller assigns
 * them.
 */
using System;
namespace PubNubMessaging.Core
{
    internal class InternetState<T>
    {
        public Action<bool> Callback;
        public Action<PubnubClientError> ErrorCallback;
        public string[] Channels;

        public InternetState ()
        {
            Callback = null;
            ErrorCallback = null;
            Channels = null;
        }
    }
}
