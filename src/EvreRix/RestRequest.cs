/*
 * Builds one HTTP call against a RestClient and sends it through a handler that the client makes.
 * The builder methods store the path, method, body, parameters, headers and cookies. Response or
 * Send passes them to Exec, which copies them into a fresh handler under _sync and starts it. Fill
 * turns the handler's answer into a RestResponse on the worker thread. The response then moves to
 * the main thread, where the client's after-response hook and the error handler run before the
 * caller's callback. A cancelled call is dropped there, and so is one replaced by a later send of
 * the same request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace BridaFen.EvreRix {
	/// <summary>
	/// One call to the client's host, set up step by step and sent by Response. The answer comes
	/// back on the main thread, after the client's hooks and error handler have seen it.
	/// </summary>
	public class RestRequest {
		readonly RestClient _client;
		readonly Dictionary<string, string> _params = new Dictionary<string, string>();
		readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
		readonly CookieCollection _cookies = new CookieCollection();
		/// <summary>
		/// Guards the parameter, header and cookie collections and _handler, so a builder call on
		/// another thread can't change them while Exec copies them.
		/// </summary>
		readonly object _sync = new object();
		string _method = "GET";
		object _body;
		bool _highPriority;
		EvreRixErrorHandler _errorHandler;
		/// <summary>
		/// The handler of the latest send; answers from any other handler are dropped on delivery.
		/// </summary>
		HTTPHandler _handler;
		/// <summary>
		/// Counts the sends since Response&lt;T&gt; last reset it; Send uses it to pick its backoff
		/// delay.
		/// </summary>
		int _attempt;
		/// <summary>
		/// Volatile because Cancel may set it on one thread while the main-thread delivery reads
		/// it.
		/// </summary>
		volatile bool _cancelled;

		public RestRequest(RestClient client, string path) {
			_client = client;
			Path = path;
		}

		public string Path { get; private set; }

		public RestRequest At(string path) {
			Path = path;
			return this;
		}

		public RestRequest Get() {
			_method = "GET";
			_body = null;
			return this;
		}

		public RestRequest Post(object body) {
			_method = "POST";
			_body = body;
			return this;
		}

		public RestRequest Param(string key, string value) {
			lock (_sync) {
				// A repeated key overwrites the earlier value.
				_params[key] = value;
			}
			return this;
		}

		public RestRequest Params(Dictionary<string, string> parameters) {
			foreach (var parameter in parameters) {
				Param(parameter.Key, parameter.Value);
			}
			return this;
		}

		public RestRequest Header(string key, string value) {
			lock (_sync) {
				_headers[key] = value;
			}
			return this;
		}

		public RestRequest Cookies(CookieCollection cookies) {
			lock (_sync) {
				_cookies.Add(cookies);
			}
			return this;
		}

		/// <summary>
		/// Sends go ahead of the requests still waiting for a worker.
		/// </summary>
		public RestRequest HighPriority() {
			_highPriority = true;
			return this;
		}

		/// <summary>
		/// Used instead of the client's error handler.
		/// </summary>
		public RestRequest ErrorHandler(EvreRixErrorHandler errorHandler) {
			_errorHandler = errorHandler;
			return this;
		}

		/// <summary>
		/// Stops the call in flight; its answer is never delivered.
		/// </summary>
		public void Cancel() {
			_cancelled = true;
			lock (_sync) {
				if (_handler != null) {
					// Stops the handler only if a send has made one; the flag alone still blocks
					// delivery of an answer already on its way.
					_handler.Cancel();
				}
			}
		}

		/// <summary>
		/// Sends the request; the callback gets the body as the media type parsed it.
		/// </summary>
		public void Response(Action<RestResponse> callback) {
			Exec(() => new RestResponse(), response => {
				_client.RunAfterResponse(response);
				var errorHandler = _errorHandler ?? _client.ErrorHandler;
				// An error handler whose CheckError returns true has taken the response, and the
				// callback is skipped.
				if (errorHandler != null && errorHandler.CheckError(response)) {
					return;
				}
				if (callback != null) {
					callback(response);
				}
			}, 0);
		}

		/// <summary>
		/// Sends the request; the callback's response gives the body as a T through Resource().
		/// </summary>
		public void Response<T>(Action<TypedRestResponse<T>> callback) {
			// Resets the attempt count so a fresh call starts with no backoff history; this path
			// sends with no delay.
			_attempt = 0;
			Send(callback, false);
		}

		internal void Send<T>(Action<TypedRestResponse<T>> callback, bool enableBackoff) {
			// The delay starts at 500 and doubles for each earlier attempt, capped at 8000:
			// attempt 0 gives 500, 1 gives 1000, 3 gives 4000, and 4 or later give 8000. Without
			// backoff the delay is 0.
			int delay = enableBackoff ? Math.Min(8000, 500 << Math.Min(_attempt, 4)) : 0;
			_attempt++;
			Exec(() => new TypedRestResponse<T>(callback), response => {
				_client.RunAfterResponse(response);
				var errorHandler = _errorHandler ?? _client.ErrorHandler;
				if (errorHandler != null && errorHandler.CheckError<T>(response)) {
					return;
				}
				// Unlike the untyped path, a typed response also runs the client's after-resource
				// hook, and only when no error handler took it.
				_client.RunAfterResource(response);
				if (callback != null) {
					callback(response);
				}
			}, delay);
		}

		void Exec<R>(Func<R> create, Action<R> deliver, int delay) where R : RestResponse {
			// Each send clears an earlier Cancel, so Cancel affects only the send already made.
			_cancelled = false;
			HTTPHandler handler = _client.CreateHandler();
			lock (_sync) {
				_handler = handler;
				handler.Path(Path);
				foreach (var parameter in _params) {
					handler.Param(parameter.Key, parameter.Value);
				}
				foreach (var header in _headers) {
					handler.Header(header.Key, header.Value);
				}
				handler.Cookies(_cookies);
			}
			handler.Retries(_client.DefaultRetries);
			handler.HighPriority(_highPriority);
			if (_method == "POST") {
				var mediaType = _client.MediaTypeFor("application/json");
				// A registered JSON media type marshals the body; without one, the body object is
				// used as it is.
				object body = mediaType.Value != null ? mediaType.Value.Marshall(_body) : _body;
				// The handler takes a string: strings pass through, byte arrays are decoded as
				// UTF-8, and anything else goes through Convert.ToString.
				handler.Body(body as string ?? (body is byte[] ? Encoding.UTF8.GetString((byte[])body) : Convert.ToString(body)));
				if (mediaType.Key != null) {
					handler.Header("Content-Type", mediaType.Key);
				}
			}
			// Fetched before sending so the callback, running on a worker, can hand the response
			// to the main thread.
			ThreadPoolManager threadPoolManager = _client.ThreadPoolManager();
			handler.Exec(_method, (message, error) => {
				// The response is built and filled on the worker, so reading and parsing the
				// content stay off the main thread.
				R response = create();
				Fill(response, message as HttpResponseMessage, error as Exception);
				threadPoolManager.RunOnMainThread(() => {
					// handler == _handler holds only for the latest send: if Exec ran again before
					// this answer arrived, _handler points to the newer handler and this answer is
					// dropped.
					if (!_cancelled && handler == _handler) {
						deliver(response);
					}
				});
			}, delay);
		}

		/// <summary>
		/// Runs on the worker: reads the content and lets the media type parse it.
		/// </summary>
		void Fill(RestResponse response, HttpResponseMessage message, Exception error) {
			response.OriginalRequest = this;
			response.Cookies = new CookieCollection();
			// No message means the call failed before any answer came. The error becomes both
			// Exception and Error, its message becomes the status description, and StatusCode
			// keeps its default.
			if (message == null) {
				response.Exception = error;
				response.Error = error;
				response.StatusDescription = error != null ? error.Message : null;
				return;
			}
			// Disposes the message once its content has been copied out.
			using (message) {
				response.StatusCode = (long)message.StatusCode;
				response.StatusDescription = message.ReasonPhrase;
				var contentType = message.Content.Headers.ContentType;
				// Quotes around the charset are stripped; with no content type or no charset,
				// utf-8 is assumed.
				response.CharacterSet = contentType != null && contentType.CharSet != null ? contentType.CharSet.Trim('"') : "utf-8";
				// Blocks the worker until the whole content is read.
				byte[] content = message.Content.ReadAsByteArrayAsync().Result;
				response.Stream = new MemoryStream(content);
				var mediaType = _client.MediaTypeFor(contentType != null ? contentType.MediaType : null);
				response.MediaType = mediaType.Value;
				// With no media type for the content type, Body holds the raw bytes.
				response.Body = mediaType.Value != null ? mediaType.Value.ParseResponseStream(response) : content;
				IEnumerable<string> setCookies;
				if (message.Headers.TryGetValues("Set-Cookie", out setCookies)) {
					var container = new CookieContainer();
					// Cookies are parsed against the request URI, so their domain and path
					// defaults come from it.
					Uri uri = message.RequestMessage.RequestUri;
					foreach (string setCookie in setCookies) {
						try {
							// A malformed Set-Cookie header is skipped and the others are still
							// kept.
							container.SetCookies(uri, setCookie);
						} catch (CookieException) {
						}
					}
					response.Cookies = container.GetCookies(uri);
				}
				if (!message.IsSuccessStatusCode) {
					// Example: status 404 with the reason phrase "Not Found" gives the Error "404
					// Not Found".
					response.Error = response.StatusCode + " " + response.StatusDescription;
				}
			}
		}
	}
}
