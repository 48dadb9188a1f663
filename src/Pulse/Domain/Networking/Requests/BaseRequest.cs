/*
 * Base for request objects: each subclass supplies a fixed endpoint path plus its JSON body
 * fields.
 */
using BridaFen.Infrastructure;
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.Networking.Requests
{
    public abstract class BaseRequest
    {
        protected BaseRequest()
        {
        }

        public virtual string Path { get { return string.Empty; } }

        public virtual Dictionary<string, string> AdditionalQueries { get; protected set; }
    }
}
