using System;
using System.Collections.Generic;
using System.Threading;

namespace BridaFen.EvreRix {
	/// <summary>
	/// Runs jobs on a fixed number of worker threads. A job holds its worker until it calls the
	/// done callback it is given. Actions handed to RunOnMainThread run on the main thread, from
	/// Synchronize or on the next frame, whichever comes first.
	/// </summary>
	public class ThreadPoolManager : IDisposable {
		readonly LinkedList<Action<Action>> _jobs = new LinkedList<Action<Action>>();
		readonly Queue<Action> _mainThreadActions = new Queue<Action>();
		readonly List<Thread> _workers = new List<Thread>();
		volatile bool _disposed;

		public ThreadPoolManager(int concurrency) {
			for (int i = 0; i < Math.Max(1, concurrency); i++) {
				var worker = new Thread(Work);
				worker.IsBackground = true;
				worker.Name = "ThreadPoolManager worker " + i;
				_workers.Add(worker);
				worker.Start();
			}
		}

		public void Run(Action<Action> job) {
			Run(job, false);
		}

		/// <summary>
		/// A high priority job goes ahead of the jobs still waiting.
		/// </summary>
		public void Run(Action<Action> job, bool highPriority) {
			lock (_jobs) {
				if (_disposed) {
					return;
				}
				if (highPriority) {
					_jobs.AddFirst(job);
				} else {
					_jobs.AddLast(job);
				}
				Monitor.Pulse(_jobs);
			}
		}

		public void RunOnMainThread(Action action) {
			lock (_mainThreadActions) {
				if (_disposed) {
					return;
				}
				_mainThreadActions.Enqueue(action);
			}
			UnityEngine.EngineLoop.Post(Synchronize);
		}

		/// <summary>
		/// Runs every action queued for the main thread; call it from the main thread.
		/// </summary>
		public void Synchronize() {
			while (true) {
				Action action;
				lock (_mainThreadActions) {
					if (_mainThreadActions.Count == 0) {
						return;
					}
					action = _mainThreadActions.Dequeue();
				}
				try {
					action();
				} catch (Exception e) {
					UnityEngine.Debug.LogException(e);
				}
			}
		}

		/// <summary>
		/// Called when a request finds no network.
		/// </summary>
		public virtual void NetworkNotAvailable() {
			UnityEngine.Debug.LogWarning("ThreadPoolManager: network not available");
		}

		/// <summary>
		/// Drops the waiting jobs and main thread actions and stops the workers once their current
		/// job is done.
		/// </summary>
		public void Dispose() {
			lock (_jobs) {
				_disposed = true;
				_jobs.Clear();
				Monitor.PulseAll(_jobs);
			}
			lock (_mainThreadActions) {
				_mainThreadActions.Clear();
			}
		}

		void Work() {
			while (true) {
				Action<Action> job;
				lock (_jobs) {
					while (_jobs.Count == 0 && !_disposed) {
						Monitor.Wait(_jobs);
					}
					if (_disposed) {
						return;
					}
					job = _jobs.First.Value;
					_jobs.RemoveFirst();
				}
				var done = new ManualResetEventSlim(false);
				try {
					job(() => done.Set());
				} catch (Exception e) {
					UnityEngine.Debug.LogException(e);
					done.Set();
				}
				done.Wait();
			}
		}
	}
}
