using BridaFen.DownloadModule.Internal;
using System;
using System.Collections;
using UnityEngine;

namespace BridaFen.DownloadModule.WWW.Internal
{
	public class DownloadRequest : IDownloadRequest, IDownloadPriorityRequest
	{
		private uint _salience;
		private readonly Func<DownloadRequest, global::UnityEngine.WWW> _requestMethodFactory;
		private global::UnityEngine.WWW _request;
		public bool verbose = false;

		private readonly TimeProvider.Delegate _timeProvider;

		public string URL { get; private set; }

		public string CachedURL { get; private set; }

		public DownloadRequestType Type { get; private set; }

		public Checksum Checksum { get; private set; }

		public ulong DownloadedBytes { get; private set; }

		public uint Salience
		{
			get{ return _salience; }
			// Salience can only change before ExecuteCoroutine starts. Assigning the current value
			// raises no SalienceChanged, so listeners see only real changes.
			set
			{
				if(IsStarted){
					throw new InvalidOperationException("Can't change salience of a started request!");
				}

				if(_salience == value){
					return;
				}

				_salience = value;

				if(SalienceChanged != null){
					SalienceChanged(this, _salience);
				}
			}
		}

		public long CreationTime { get; private set; }

		public long QueuedTime { get; private set; }

		public string CDN { get; private set; }

		public IFileCache Cache { get; private set; }

		public bool IsStarted { get; private set; }

		public long StartedTime { get; private set; }

		public bool IsCompleted { get; private set; }

		public long CompletedTime { get; private set; }

		public bool IsCancelled { get; private set; }

		public long CancelledTime { get; private set; }

		public Exception Error { get; private set; }

		public float Progress
		{
			// Completion is checked first, so a finished request reports 1 even after its WWW has
			// been destroyed. Before the factory has run, or after Cancel, it reports 0.
			get
			{
				if(IsCompleted){
					return 1.0f;
				}

				if(IsCancelled || _request == null){
					return 0.0f;
				}

				return _request.progress;
			}
		}

		public Func<Exception, IPayload, bool> CompleteAction { get; set; }

		/// <summary>
		/// Only the factory and the time provider are checked for null; url, checksum and cache are
		/// stored as given.
		/// </summary>
		public DownloadRequest(string url, Checksum checksum, uint salience, Func<DownloadRequest, global::UnityEngine.WWW> requestMethodFactory, IFileCache cache, DownloadRequestType type, TimeProvider.Delegate timeProvider)
		{
			if(requestMethodFactory == null){
				throw new ArgumentNullException("requestMethodFactory");
			}
			if(timeProvider == null){
				throw new ArgumentNullException("timeProvider");
			}

			URL = url;
			Checksum = checksum;
			_salience = salience;
			_requestMethodFactory = requestMethodFactory;
			Cache = cache;
			IsCompleted = false;
			IsCancelled = false;
			Error = null;
			Type = type;

			_timeProvider = timeProvider;
			CreationTime = _timeProvider();
		}

		public void OnQueued()
		{
			QueuedTime = _timeProvider();
		}

		public void Cancel()
		{
			// The flag is set before the WWW is disposed and nulled. The coroutine tests
			// IsCancelled before touching _request, so it stops at its next resume, and no
			// Completed event follows.
			IsCancelled = true;
			CancelledTime = _timeProvider();

			if(_request != null)
			{
				_request.Dispose();
				_request = null;
			}

			if(Cancelled != null){
				Cancelled();
			}
		}

		/// <summary>
		/// Can run only once, on a fresh request. A second run, or a run after Cancel or
		/// completion, throws on the iterator's first step.
		/// </summary>
		public IEnumerator ExecuteCoroutine()
		{
			if(IsCompleted)
			{
				throw new InvalidOperationException("Can't execute a completed request!");
			}
			if(IsCancelled)
			{
				throw new InvalidOperationException("Can't execute a cancelled request!");
			}
			if(IsStarted)
			{
				throw new InvalidOperationException("Can't execute a started request!");
			}

			IsStarted = true;
			StartedTime = _timeProvider();
			if(Started != null){
				Started();
			}

			bool retry = false;
			System.Exception error = null;
			IPayload payload = null;

			do
			{
				error = null;
				payload = null;
				retry = false;

				yield return new WaitForEndOfFrame();

				if(IsCancelled){
					yield break;
				}

				_request = _requestMethodFactory(this);
				// A factory that returns null produces the "Null request" error with a null
				// payload.
				if(_request == null){
					error = new System.Exception("Null request");
				}else{
					// Cancellation is tested first because Cancel nulls _request. A WWW that
					// reports an error leaves the loop even while isDone is still false.
					while(!IsCancelled && !_request.isDone && _request.error == null){
						// AssetBundle requests never update DownloadedBytes, so it stays 0 for
						// them.
						if(Type != DownloadRequestType.AssetBundle){
							DownloadedBytes = (ulong)_request.bytesDownloaded;
						}

						yield return null;
					}
				}

				if(IsCancelled){
					yield break;
				}

				if(_request != null){
					error = (_request.error != null) ? new System.Exception(string.Format("Unable to download {0}: {1}", _request.url, _request.error)) : null;

					// The payload is built even when the WWW reports an error, so whenever a WWW
					// exists the handlers receive both the error and the payload.
					payload = new Payload(_request);
				}
				retry = CompleteAction != null && CompleteAction(error, payload);
				if(retry)
				{
					if(_request != null){
						_request.Dispose();
					}
					_request = null;

					yield return null;
				}
			} while(retry);

			Error = error;

			IsCompleted = true;
			CompletedTime = _timeProvider();

			string cdn = null;
			if(_request != null && _request.responseHeaders != null)
			{
				// Look for CDN respond header
				for(int i = 0; i < CDNHeaders.all.Length; ++i){
					if(_request.responseHeaders.TryGetValue(CDNHeaders.all[i], out cdn) == true){
						break;
					}
				}
			}

			CDN = cdn;

			if(_request != null && Type != DownloadRequestType.AssetBundle){
				DownloadedBytes = (ulong)_request.bytesDownloaded;
			}

			// Completed handlers get a Payload that reads from this WWW, and the finally block
			// disposes that WWW as soon as they return. Handlers must therefore take the data they
			// need inside the event.
			try
			{
				if(Completed != null){
					Completed(error, payload);
				}
			}
			finally
			{
				DestroyRequest();
			}
		}

		public event Action<IDownloadPriorityRequest, uint> SalienceChanged;
		public event Action Started;
		public event Action<Exception, IPayload> Completed;
		public event Action Cancelled;

		public override string ToString()
		{
			// Progress prints as a percentage before the URL, e.g. 0.5 shows as about 50 %.
			return String.Format("[{0:P}] {1}", Progress, URL);
		}

		private void DestroyRequest()
		{
			if(_request != null){
				_request.Dispose();
			}
			_request = null;
		}
	}
}
