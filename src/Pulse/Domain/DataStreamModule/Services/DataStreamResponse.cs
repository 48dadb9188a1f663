/*
 * Pairs a response URI with its header dictionary; both are set only in the constructor.
 */
using System.Collections.Generic;

namespace BridaFen.Pulse.Domain.DataStreamModule.Services {

  public class DataStreamResponse {

    public DataStreamResponse (string responseUri, Dictionary<string, string> headers) {
      ResponseUri = responseUri;
      Headers     = headers;
    }

    public string                     ResponseUri { get; private set; }
    public Dictionary<string, string> Headers     { get; private set; }

  }

}
