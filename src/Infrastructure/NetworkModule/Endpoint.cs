/*
 * Base class for REST endpoints. A repository injects a request factory through Setup, and
 * subclasses call CreateRequest to get a fresh request for their url. ParseResponse turns a typed
 * response into a single (error, value) callback.
 */
using System;
using BridaFen.EvreRix;

namespace BridaFen.Infrastructure.NetworkModule
{
    public abstract class Endpoint : IEndpoint
    {
        private Func<RestRequest> _requestFactory;

        public abstract string url { get; }

        protected Endpoint()
        {
        }

        public virtual void Setup(Func<RestRequest> requestFactory)
        {
            _requestFactory = requestFactory;
        }

        protected RestRequest CreateRequest()
        {
            // Setup must run first, because invoking the still-null factory field throws.
            return _requestFactory();
        }

        protected static void ParseResponse<T>(TypedRestResponse<T> r, Action<Exception, T> callback)
        {
            if (r.Error != null)
            {
                // An error object that is not an Exception is wrapped using its ToString text, so
                // the callback's error argument is always an Exception.
                var typedException = r.Error as Exception;
                if (typedException == null)
                {
                    typedException = new Exception(r.Error.ToString());
                }
                if (callback != null)
                    callback(typedException, default(T));
                return;
            }

            if (callback != null)
                callback(null, r.Resource());
        }
    }
}
