/*
 * Raise invokes an EventHandler<T> only when it is non-null, so raising an event that has no
 * subscribers does nothing. CustomEventArgs<T> carries a request's message, state, error and
 * timeout flags, and request type.
 */
using System;

namespace PubNubMessaging.Core
{
    
    internal static class EventExtensions
    {
        public static void Raise<T>(this EventHandler<T> handler,
            object sender, T args) where T: EventArgs
        {
            if(handler != null)
                handler(sender, args);
        }
    }

    
    internal class CustomEventArgs<T> : EventArgs
    {
        internal string Message;

        internal RequestState<T> PubnubRequestState;
        internal bool IsError;
        internal bool IsTimeout;
        internal CurrentRequestType CurrRequestType;
    }
}
