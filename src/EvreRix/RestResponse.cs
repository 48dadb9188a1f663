using System;
using System.IO;
using System.Net;

namespace BridaFen.EvreRix {
	/// <summary>
	/// The answer to a request. StatusCode is 0 when the server could not be reached; Exception
	/// then says why. Body is what the media type made of the content.
	/// </summary>
	public class RestResponse {
		public long StatusCode { get; internal set; }
		public string StatusDescription { get; internal set; }
		public string CharacterSet { get; internal set; }
		public Stream Stream { get; internal set; }
		public object Body { get; internal set; }
		public CookieCollection Cookies { get; internal set; }
		public object Error { get; internal set; }
		public Exception Exception { get; internal set; }
		public RestRequest OriginalRequest { get; internal set; }

		internal MediaType MediaType { get; set; }
	}

	public class TypedRestResponse<T> : RestResponse {
		readonly Action<TypedRestResponse<T>> _callback;
		bool _unmarshalled;
		T _resource;

		internal TypedRestResponse(Action<TypedRestResponse<T>> callback) {
			_callback = callback;
		}

		/// <summary>
		/// The body as a T, made once by the media type; default(T) without a body.
		/// </summary>
		public T Resource() {
			if (!_unmarshalled) {
				_unmarshalled = true;
				if (Body != null && MediaType != null) {
					_resource = MediaType.Unmarshall<T>(this);
				}
			}
			return _resource;
		}

		/// <summary>
		/// Sends the original request again to the same callback; with backoff it waits longer for
		/// every attempt.
		/// </summary>
		public void Retry(bool enableBackoff) {
			OriginalRequest.Send(_callback, enableBackoff);
		}
	}
}
