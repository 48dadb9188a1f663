/*
 * Holds coroutines that are stepped on whatever thread calls Tick. StartCoroutine may be called
 * from any thread; it wraps the coroutine and adds it under the lock. Tick copies the list under
 * the lock, steps each coroutine outside it, and drops those that have finished. Dispose clears
 * the list once and raises Disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BridaFen.Concurrency.Thread.Internal {
	/// <summary>
	/// Coroutines stepped once per Tick by the runner's thread.
	/// </summary>
	public class ThreadConcurrencyContext : IConcurrencyContext {
		readonly List<CoroutineDecorator> _coroutines = new List<CoroutineDecorator>();
		bool _disposed;

		public string Name { get; private set; }

		public event Action Disposed;

		public ThreadConcurrencyContext (string name) {
			Name = name;
		}

		public void StartCoroutine (IEnumerator coroutine, Action<Exception> callback) {
			// The decorator's second callback argument is dropped, and the caller's callback gets
			// only the error.
			var decorator = new CoroutineDecorator (coroutine, (e, c) => {
				if (callback != null) {
					callback (e);
				}
			});
			lock (_coroutines) {
				_coroutines.Add (decorator);
			}
		}

		public void Tick () {
			CoroutineDecorator[] coroutines;
			lock (_coroutines) {
				// Stepping a copy keeps the lock free while coroutines run, so a coroutine started
				// during a step first runs on the next Tick.
				coroutines = _coroutines.ToArray ();
			}
			foreach (var coroutine in coroutines) {
				if (!coroutine.MoveNext ()) {
					lock (_coroutines) {
						_coroutines.Remove (coroutine);
					}
				}
			}
		}

		public void Dispose () {
			if (_disposed) {
				return;
			}
			_disposed = true;
			lock (_coroutines) {
				// Cleared coroutines are dropped without being stepped again or calling back.
				_coroutines.Clear ();
			}
			if (Disposed != null) {
				Disposed ();
			}
		}
	}
}
