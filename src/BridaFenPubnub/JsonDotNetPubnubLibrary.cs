/*
 * Serves as the PubNub JSON plug-in on top of Newtonsoft Json.NET. Shape checks look only at the
 * first non-whitespace character, and serialized output is passed through PubnubCryptoBase before
 * it is returned. Dictionary reads go through DeserializeToObject and convert a JObject result.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using PubNubMessaging.Core;

namespace BridaFen.BridaFenPubnub
{
    public class JsonDotNetPubnubLibrary : IJsonPluggableLibrary
    {
		public bool IsArrayCompatible(string jsonString)
		{
	        // Trimming first means leading whitespace is ignored; an empty or all-whitespace
	        // string returns false, and a null string throws.
	        return jsonString.Trim().StartsWith("[");   
		}

		public bool IsDictionaryCompatible(string jsonString) {
			return jsonString.Trim().StartsWith("{");
		}

        public string SerializeToJsonString(object objectToSerialize)
        {
			string jsonString = JsonConvert.SerializeObject(objectToSerialize);
	        string convertedString = PubnubCryptoBase.ConvertHexToUnicodeChars(jsonString);
	        return convertedString;
		}

		public List<object> DeserializeToListOfObject (string jsonString)
		{
			object[] objArray = JsonConvert.DeserializeObject<object[]>(jsonString);
			List<object> objList = objArray.ToList();
			return objList;
		}

		public object DeserializeToObject(string jsonString) {
			object jsonObject = JsonConvert.DeserializeObject<object>(jsonString);
			return jsonObject;
		}

		public Dictionary<string, object> DeserializeToDictionaryOfObject (string jsonString) {
			object jsonObject = DeserializeToObject(jsonString);
			Dictionary<string, object> dictObj = new Dictionary<string, object>();
			JObject jObject = jsonObject as JObject;
			// Json.NET returns a JObject for a JSON object, so that result is converted. A JSON
			// array or scalar gives null here, and the method then returns an empty dictionary;
			// for example, "[1,2]" gives zero entries.
			Dictionary<string, object> dict = jObject != null ? jObject.ToObject<Dictionary<string, object>>() : jsonObject as Dictionary<string, object>;
			if(dict != null) {
				foreach (var item in dict) {
					dictObj.Add(item.Key, item.Value);
				}
			}
			return dictObj;
		}
	}
}
