/*
 * Common fields of every server response; deserializing one also resyncs the server clock and
 * applies any model patches it carries.
 */
using Newtonsoft.Json;

namespace BridaFen.Supernova.Client
{
	public class SupernovaResponse
	{
		private int timestamp;

		#region serialized properties

		[JsonProperty("success")]
		public bool Success { get; set; }

		[JsonProperty("reason")]
		public string Reason { get; set; }

		[JsonProperty("errorCode")]
		public int ErrorCode { get; set;  }


		[JsonProperty("masterDataVersion")]
		public int DataVersion { get; set; }
		[JsonProperty("masterDataURL")]
		public string DataURL { get; set; }
		[JsonProperty("assetDataVersion")]
		public int AssetVersion { get; set; }

        /// <summary>
        /// Setting this during deserialization pushes the server time into ServerTime, so every
        /// parsed response updates the clock offset.
        /// </summary>
        [JsonProperty("timestamp")]
        protected int Timestamp  {
		get {return timestamp;}
		set        
		{
			timestamp = value;
			ServerTime.SetTimestamp(timestamp);
		}
}
	
		/// <summary>
		/// The updated object is applied to models by the converter as it is read.
		/// </summary>
		[JsonProperty("updated")]
		[JsonConverter(typeof(JsonPatchUpdateHandler))]
		protected JsonPatchUpdateHandler Updated { get; set; }

		#endregion
	}
}
