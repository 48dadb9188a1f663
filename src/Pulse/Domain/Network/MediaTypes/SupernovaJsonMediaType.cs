/*
 * Converts objects to and from JSON text for the REST client, and reads raw response streams into
 * a string.
 */
using System;
using System.Collections.Generic;
using BridaFen.EvreRix;
using BridaFen.Pulse.Domain.Models;
using Newtonsoft.Json;
using System.IO;
using BridaFen.Supernova.Client;

namespace BridaFen.Pulse.Domain.Network.MediaTypes
{
	class SupernovaJsonMediaType : MediaType
	{
		public SupernovaJsonMediaType ()
		{
		}

		#region MediaType implementation
		public object Marshall (object o)
		{
			return JsonConvert.SerializeObject (o);
		}
		
		/// <summary>
		/// Reads the body as a string and applies the JsonPatchUpdateHandler converter. Any
		/// exception, including one from a body that is not a string, yields default(T), which is
		/// null for reference types.
		/// </summary>
		public T Unmarshall<T> (RestResponse response)
		{
			T r = default(T);
			try {
				r = JsonConvert.DeserializeObject<T> ((string)response.Body, new JsonSerializerSettings () {
					Converters = new List<JsonConverter> () { new JsonPatchUpdateHandler() }
				});
				return r;
			} catch (Exception) {
			}
			return r;
		}

		public   object ParseResponseStream (RestResponse response)
		{
			string result = string.Empty;

			try {

				// Disposing the reader after reading also closes the response stream.
				using (var reader = new StreamReader(response.Stream)) {
			       		result = reader.ReadToEnd();									
				}
  
			} catch (JsonSerializationException ) {

			}

			return result;		
		}
	
		#endregion
	}
}
