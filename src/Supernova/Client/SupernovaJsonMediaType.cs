/*
 * Converts objects to JSON text for requests and JSON response bodies back into typed objects, and
 * reads raw response streams as text.
 */
using BridaFen.EvreRix;
using System.IO;
using UnityEngine;
using Newtonsoft.Json;

namespace BridaFen.Supernova.Client
{
	public class SupernovaJsonMediaType : MediaType
	{
	    #region MediaType
		
		public object Marshall(object o)
		{
			return JsonConvert.SerializeObject(o);
		}

		public T Unmarshall<T>(RestResponse response)
		{
			T ret = default(T);

            // Any failure, including a body that parses to null, is swallowed and the method
            // returns default(T), which is null for reference types.
            try
            {
                ret = JsonConvert.DeserializeObject<T>((string)(response.Body));
                if (ret == null)
                {
                    throw new JsonReaderException(string.Format("Cannot parse response to type {0}", typeof(T)));
                }
            }
            catch(System.Exception)
            {

            }
			return ret;
		}

		/// <summary>
		/// Returns the whole stream as a string; no JSON parsing happens here.
		/// </summary>
		public object ParseResponseStream(RestResponse response)
		{
            string text = string.Empty;

			try
			{
				// Disposing the reader also closes the response stream.
				using (StreamReader reader = new StreamReader(response.Stream))
				{
					text = reader.ReadToEnd();
				}
			}
			catch (JsonSerializationException ex)
			{

				Debug.Log("[SupernovaJsonMediaType].ParseResponseStream -- ***** ERROR READING RESPONSE STREAM *****" + "JSON parse error: data " + text);
				Debug.LogException(ex);
			}

			return text;
		}
		#endregion
	}
}
