using System;
using System.Collections.Generic;

namespace BridaFen.EvreRix {
	/// <summary>
	/// Builds requests to one host and holds what they share: the worker pool, the media types by
	/// content type, the error handler, the retries and the hooks run after responses.
	/// </summary>
	public class RestClient {
		readonly ThreadPoolManager _threadPoolManager;
		readonly List<KeyValuePair<string, MediaType>> _mediaTypes = new List<KeyValuePair<string, MediaType>>();
		readonly List<Action<RestResponse>> _afterResponse = new List<Action<RestResponse>>();
		readonly Dictionary<Type, List<Delegate>> _afterResourceOfType = new Dictionary<Type, List<Delegate>>();
		string _host;

		public RestClient(ThreadPoolManager threadPoolManager) {
			_threadPoolManager = threadPoolManager;
		}

		internal EvreRixErrorHandler ErrorHandler { get; private set; }

		internal int DefaultRetries { get; private set; }

		public RestClient Host(string host) {
			_host = host;
			return this;
		}

		public ThreadPoolManager ThreadPoolManager() {
			return _threadPoolManager;
		}

		/// <summary>
		/// Registers the media type for a content type; the first one registered also serves
		/// content of types not registered.
		/// </summary>
		public void SetMediaType(string contentType, MediaType mediaType) {
			_mediaTypes.RemoveAll(m => m.Key == contentType);
			_mediaTypes.Add(new KeyValuePair<string, MediaType>(contentType, mediaType));
		}

		public void SetErrorHandler(EvreRixErrorHandler errorHandler) {
			ErrorHandler = errorHandler;
		}

		public void SetDefaultRetries(int retries) {
			DefaultRetries = retries;
		}

		public void AfterResponse(Action<RestResponse> action) {
			_afterResponse.Add(action);
		}

		public void AfterResourceOfType<T>(Action<TypedRestResponse<T>> action) {
			List<Delegate> actions;
			if (!_afterResourceOfType.TryGetValue(typeof(T), out actions)) {
				actions = new List<Delegate>();
				_afterResourceOfType.Add(typeof(T), actions);
			}
			actions.Add(action);
		}

		public virtual RestRequest At(string path) {
			return new RestRequest(this, path);
		}

		internal HTTPHandler CreateHandler() {
			return new PooledHTTPHandler(_threadPoolManager, _host);
		}

		/// <summary>
		/// The media type registered for the content type, else the first registered, else null.
		/// </summary>
		internal KeyValuePair<string, MediaType> MediaTypeFor(string contentType) {
			foreach (var mediaType in _mediaTypes) {
				if (string.Equals(mediaType.Key, contentType, StringComparison.OrdinalIgnoreCase)) {
					return mediaType;
				}
			}
			return _mediaTypes.Count > 0 ? _mediaTypes[0] : new KeyValuePair<string, MediaType>(null, null);
		}

		internal void RunAfterResponse(RestResponse response) {
			foreach (var action in _afterResponse) {
				action(response);
			}
		}

		internal void RunAfterResource<T>(TypedRestResponse<T> response) {
			List<Delegate> actions;
			if (_afterResourceOfType.TryGetValue(typeof(T), out actions)) {
				foreach (Action<TypedRestResponse<T>> action in actions) {
					action(response);
				}
			}
		}
	}
}
