/*
 * Implements IPubnubServiceJsonHandler by passing both directions straight to Newtonsoft
 * JsonConvert with its default settings.
 */
using Newtonsoft.Json;

namespace BridaFen.BridaFenPubnub
{
    public class JsonDotNetPubnubHandler : IPubnubServiceJsonHandler
    {
        public T Deserialize<T>(string value)
        {
	        return JsonConvert.DeserializeObject<T>(value);
        }

		public string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value);
		}
	}
}
