/*
 * A client request describes itself by method name, REST path, HTTP verb and body. A client
 * service gives its name, base URI, base path and feature list.
 */
using System.Collections.Generic;

namespace BridaFen.EvreRix.Endpoints {
    public interface IBaseClientRequest {
        string MethodName { get; }
        string RestPath { get; }
        string HttpMethod { get; }
        object GetBody();
    }

    public interface IBaseClientService {
        string Name { get; }
        string BaseUri { get; }
        string BasePath { get; }
        IList<string> Features { get; }
    }
}
