/*
 * Base for result types whose modelUpdatedPatch JSON is applied, during deserialization, to models
 * looked up by class name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace BridaFen.Supernova.Client
{
	public class JsonPatchUpdatable
	{
		[JsonProperty("modelUpdatedPatch")]
		[JsonConverter(typeof(JsonPatchUpdateHandler))]
		protected JsonPatchUpdateHandler Updated { get; set; }
	}
}
