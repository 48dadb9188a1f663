/*
 * Holds a PvP stream message as an event name plus an untyped result, and converts that result
 * into a typed object on request.
 */
using BridaFen.Infrastructure.Serialization;
using BridaFen.Pulse.Domain.Networking.Responses;
using Newtonsoft.Json;

namespace BridaFen.Pulse.Domain.DataStreamModule.Responses {

  public class PvpMessage : DataModelResponse, IPvpMessage {

    public PvpMessage () {
        
    }

    [JsonProperty ("event")]
    public string Event {
      get;
      set;
    }

    [JsonProperty ("result")]
    public object Result {
      get;
      set;
    }

    public T GetResult<T> () {
      var resolver = new CheckInheritancePropertiesContractResolver ();
      var settings = new JsonSerializerSettings () {
        ContractResolver = resolver
      };
      // Round-trips Result through JSON so whatever shape it holds becomes a T; a
      // DataModelResponse result then gets this message's data model service before its
      // dependencies are propagated.
      var content = JsonConvert.DeserializeObject<T> (JsonConvert.SerializeObject (Result), settings);

      if (content is DataModelResponse) {
        var response = content as DataModelResponse;
        response.DataModelService = DataModelService;
        response.PropagateDependencies ();
        response.OnPostInject();
      }

      return content;
    }

  }

}
