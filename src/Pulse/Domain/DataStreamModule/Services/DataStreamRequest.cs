/*
 * Pairs a request URI with its header dictionary; both are set only in the constructor.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.DataStreamModule.Services {

  public class DataStreamRequest {

    public DataStreamRequest (string requestUri, Dictionary<string, string> headers) {
      RequestUri = requestUri;
      Headers    = headers;
    }

    public string                     RequestUri { get; private set; }
    public Dictionary<string, string> Headers    { get; private set; }

  }

}
