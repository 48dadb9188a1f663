using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace BridaFen.DownloadModule.Internal {
	/// <summary>
	/// Queues requests and hands out the most salient one whose dependencies are done while a lane
	/// is free. Requests at or above the reserved threshold may also use the reserved lanes.
	/// </summary>
	public class DownloadPriorityHandler : IDisposable {
		readonly int _reservedLanes;
		readonly int _normalLanes;
		readonly uint _reservedThreshold;
		readonly List<IDownloadPriorityRequest> _queue = new List<IDownloadPriorityRequest>();
		readonly Dictionary<IDownloadPriorityRequest, IDownloadPriorityRequest[]> _dependencies = new Dictionary<IDownloadPriorityRequest, IDownloadPriorityRequest[]>();
		int _runningReserved;
		int _runningNormal;

		public DownloadPriorityHandler (int reservedLanes, int normalLanes, uint reservedThreshold) {
			_reservedLanes = reservedLanes;
			_normalLanes = normalLanes;
			_reservedThreshold = reservedThreshold;
		}

		public bool IsEmpty {
			get { return _queue.Count == 0; }
		}

		public void QueueRequest (IDownloadPriorityRequest request) {
			QueueRequest (request, null);
		}

		public void QueueRequest (IDownloadPriorityRequest request, IEnumerable<IDownloadPriorityRequest> dependencies) {
			if (_queue.Contains (request)) {
				return;
			}
			_queue.Add (request);
			if (dependencies != null) {
				_dependencies[request] = dependencies.ToArray ();
			}
			request.OnQueued ();
		}

		public void RemoveRequest (IDownloadPriorityRequest request) {
			_queue.Remove (request);
			_dependencies.Remove (request);
		}

		/// <summary>
		/// Takes the next request out of the queue and gives the coroutine that runs it, or null and
		/// no request when no lane is free or nothing is ready.
		/// </summary>
		public IEnumerator ExecuteRequest (out IDownloadPriorityRequest running) {
			running = null;
			bool normalFree = _runningNormal < _normalLanes;
			bool reservedFree = _runningReserved < _reservedLanes;
			if (!normalFree && !reservedFree) {
				return null;
			}
			foreach (var request in _queue) {
				if (!normalFree && request.Salience < _reservedThreshold) {
					continue;
				}
				if (!IsReady (request)) {
					continue;
				}
				if (running == null || request.Salience > running.Salience) {
					running = request;
				}
			}
			if (running == null) {
				return null;
			}
			RemoveRequest (running);
			bool reserved = !normalFree;
			if (reserved) {
				++_runningReserved;
			} else {
				++_runningNormal;
			}
			return Run (running, reserved);
		}

		bool IsReady (IDownloadPriorityRequest request) {
			IDownloadPriorityRequest[] dependencies;
			if (!_dependencies.TryGetValue (request, out dependencies)) {
				return true;
			}
			return dependencies.All (d => d.IsCompleted || d.IsCancelled);
		}

		IEnumerator Run (IDownloadPriorityRequest request, bool reserved) {
			try {
				var coroutine = request.ExecuteCoroutine ();
				while (coroutine.MoveNext ()) {
					yield return coroutine.Current;
				}
			} finally {
				if (reserved) {
					--_runningReserved;
				} else {
					--_runningNormal;
				}
			}
		}

		public void Dispose () {
			_queue.Clear ();
			_dependencies.Clear ();
		}
	}
}
