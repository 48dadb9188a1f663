using Newtonsoft.Json;

namespace BridaFen.Supernova.Client
{
	public class SupernovaResponseData<T> : SupernovaResponse where T : JsonPatchUpdatable
	{
		[JsonProperty("result")]
		public T Result { get; set; }
		
		/// <summary>
		/// The payload representation of the data on the response
		/// </summary>
		[JsonProperty("payload")]
		public object Payload { get; set; }
		
		/// <summary>
		/// Converts the untyped payload to U by round-tripping it through JSON text.
		/// </summary>
		public U GetPayload<U>()
		{
			string data = JsonConvert.SerializeObject(Payload);
			return JsonConvert.DeserializeObject<U>(data);
		}
	}
}
