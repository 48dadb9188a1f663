/*
 * Configures one HTTP call through setters for host, path, query parameters, headers, cookies,
 * body, timeout and retries. Exec then sends it on a thread pool worker, optionally after a delay.
 * Send builds a new request message for each attempt, because an HttpRequestMessage cannot be sent
 * twice. It uses a client shared by all handlers and reports the result to the Exec callback once.
 * Cancel stops further attempts and suppresses the callback. The pool manager is told when every
 * attempt fails to reach the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace BridaFen.EvreRix {
	/// <summary>
	/// Sends one HTTP call on a thread pool worker. The Exec callback gets the response, with its
	/// content already read, and null; or null and the exception of the last failed attempt. A
	/// cancelled call never calls back.
	/// </summary>
	public class PooledHTTPHandler : HTTPHandler {
		/// <summary>
		/// A single client is shared by every handler. Automatic cookies are off, so only the
		/// Cookie header built from this handler's own cookies is sent. The timeout is infinite
		/// because each attempt sets its own through a linked token.
		/// </summary>
		static readonly HttpClient _client = new HttpClient(new HttpClientHandler {
			UseCookies = false,
			AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
		}) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		readonly ThreadPoolManager _threadPoolManager;
		readonly string _host;
		readonly Dictionary<string, string> _headers = new Dictionary<string, string>();
		readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();
		readonly CookieCollection _cookies = new CookieCollection();
		readonly CancellationTokenSource _cancellation = new CancellationTokenSource();
		string _body;
		string _path = string.Empty;
		/// <summary>
		/// Time allowed per attempt, in milliseconds.
		/// </summary>
		int _timeout = 30000;
		int _retries;
		int _attempt;
		bool _highPriority;

		public PooledHTTPHandler(ThreadPoolManager threadPoolManager, string host) {
			_threadPoolManager = threadPoolManager;
			_host = host ?? string.Empty;
		}

		public Action LostNetworkConnectionCallback { set; private get; }

		public Action RecoveredNetworkConnectionCallback { set; private get; }

		public void Body(string body) {
			_body = body;
		}

		public void Path(string path) {
			_path = path ?? string.Empty;
		}

		public void Header(string key, string value) {
			_headers[key] = value;
		}

		public Dictionary<string, string> Headers() {
			return _headers;
		}

		public void Param(string key, string value) {
			_parameters[key] = value;
		}

		public Dictionary<string, string> Parameters() {
			return _parameters;
		}

		public void Timeout(int timeout) {
			_timeout = timeout;
		}

		public void Retries(int retries) {
			_retries = retries;
		}

		public void Attempt(int attempt) {
			_attempt = attempt;
		}

		public void HighPriority(bool highPriority) {
			_highPriority = highPriority;
		}

		public void Cookie(Cookie cookie) {
			_cookies.Add(cookie);
		}

		public void Cookies(CookieCollection cookieCollection) {
			_cookies.Add(cookieCollection);
		}

		public void Cancel() {
			_cancellation.Cancel();
		}

		public void Exec(string method, Action<object, object> callback, int delay = 0) {
			if (delay > 0) {
				// After the delay, Exec runs again with no delay, so the priority flag in effect
				// at that moment is used.
				Task.Delay(delay).ContinueWith(t => Exec(method, callback));
				return;
			}
			_threadPoolManager.Run(done => {
				try {
					Send(method, callback);
				} finally {
					// Done is called in finally, so the pool manager learns the work ended even
					// when Send or the callback throws.
					done();
				}
			}, _highPriority);
		}

		/// <summary>
		/// Failures to reach the server are tried again, up to the retries left after the attempts
		/// already made; an HTTP answer of any status ends the call.
		/// </summary>
		void Send(string method, Action<object, object> callback) {
			Exception failure = null;
			HttpResponseMessage response = null;
			// Attempts run from the current attempt number up to the retry count, inclusive; at
			// least one is always made. For example, attempt 0 with 2 retries gives tries 0, 1 and
			// 2, while attempt 3 with 2 retries gives a single try.
			for (int attempt = _attempt; attempt <= Math.Max(_attempt, _retries) && response == null; attempt++) {
				if (_cancellation.IsCancellationRequested) {
					return;
				}
				try {
					using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(_cancellation.Token)) {
						timeout.CancelAfter(_timeout);
						// Because the response content is read before Send returns, the caller
						// receives a response whose body is already loaded.
						response = _client.Send(CreateMessage(method), HttpCompletionOption.ResponseContentRead, timeout.Token);
					}
				} catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException || e is TimeoutException) {
					// A cancellation that the caller did not request can only come from this
					// attempt's timer, so it is reported as a timeout with the URL.
					failure = e is OperationCanceledException && !_cancellation.IsCancellationRequested
						? new TimeoutException("Request timed out: " + Url(), e)
						: e;
				} catch (Exception e) {
					// A request that cannot be made, such as a malformed URL, is not tried again.
					callback(null, e);
					return;
				}
			}
			// A cancel during the last attempt ends the call without any callback.
			if (_cancellation.IsCancellationRequested) {
				return;
			}
			if (response == null) {
				// Every attempt failed to reach the server, so the call is treated as a lost
				// network connection.
				_threadPoolManager.NetworkNotAvailable();
				if (LostNetworkConnectionCallback != null) {
					LostNetworkConnectionCallback();
				}
				callback(null, failure);
				return;
			}
			// A response that came after at least one failed attempt counts as the network coming
			// back.
			if (failure != null && RecoveredNetworkConnectionCallback != null) {
				RecoveredNetworkConnectionCallback();
			}
			callback(response, null);
		}

		HttpRequestMessage CreateMessage(string method) {
			var message = new HttpRequestMessage(new HttpMethod(method), Url());
			string contentType = null;
			foreach (var header in _headers) {
				// Content-Type belongs to the content headers, so it is held back here and applied
				// only when there is a body.
				if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) {
					contentType = header.Value;
				} else {
					message.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			if (_cookies.Count > 0) {
				// Cookies are joined into one header; for example, cookies a=1 and b=2 give "a=1;
				// b=2".
				message.Headers.TryAddWithoutValidation("Cookie", string.Join("; ", _cookies.Cast<Cookie>().Select(c => c.Name + "=" + c.Value)));
			}
			if (_body != null) {
				message.Content = new StringContent(_body, Encoding.UTF8);
				if (contentType != null) {
					// StringContent sets its own text/plain Content-Type, so it is removed before
					// the header given by the caller is added.
					message.Content.Headers.Remove("Content-Type");
					message.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				}
			}
			return message;
		}

		string Url() {
			string url = _host;
			if (_path.Length > 0) {
				// Exactly one slash joins the host and the path; for example, host "h/" and path
				// "/p" give "h/p".
				url = _host.TrimEnd('/') + "/" + _path.TrimStart('/');
			}
			if (_parameters.Count > 0) {
				string query = string.Join("&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
				// Keys and values are escaped, and the query is appended with & when the URL
				// already holds a ?. For example, "h/p?x=1" with q=a b gives "h/p?x=1&q=a%20b".
				url += (url.Contains("?") ? "&" : "?") + query;
			}
			return url;
		}
	}
}
