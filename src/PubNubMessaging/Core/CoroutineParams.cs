/*
 * Carries one request's inputs into a coroutine: the URL, timeout, pause, request type, the
 * runtime type for T and its RequestState<T>. The constructor just stores each argument in a
 * public, mutable field.
 */
using System;

namespace PubNubMessaging.Core
{
    
    internal class CoroutineParams<T>
    {
        public string url;
		public int timeout;
        public int pause;
        public CurrentRequestType crt;
		public Type typeParameterType;
		public RequestState<T> requestState;

        public CoroutineParams(string url, int timeout, int pause, 
            CurrentRequestType crt, Type typeParameterType, RequestState<T> requestState)
        {
            this.url = url;
            this.timeout = timeout;
            this.pause = pause;
            this.crt = crt;
			this.typeParameterType = typeParameterType;
			this.requestState = requestState;
        }
    }
}
