/*
 * A hand-driven recorder for tests: a test sets Time and calls methods, each of which raises the
 * matching recorder event synchronously on the caller's thread. Timers and contexts read time
 * through TimeProvider, while events and counters carry the raw Time value.
 */
using System;
using System.Collections.Generic;

namespace BridaFen.PerfLib.Profiling.Tests
{
	public class RecorderStateStub : IRecorderState
	{
		private Dictionary<string, PerfTimer> _timers;

		public RecorderStateStub ()
		{
			Time = StartTime = 0;
			_timers = new Dictionary<string, PerfTimer>();
		}

		public string Name { get { return "testRecorder"; } }
		public long StartTime { get; private set; }
		public long StopTime { get; private set; }
		public long Elapsed { get; private set; }
		public long PauseTime { get; private set; }
		public long Time { get; set; }
		/// <summary>
		/// Scales Time by 10000, e.g. Time 3 gives 30000, which PerfTimer's Milli properties read
		/// back as 3.
		/// </summary>
		public Func<long> TimeProvider { get { return () => Time * 10000;} }
		public bool IsStopped { get; private set; }
		public bool IsPaused { get; private set; }
		public IPerfContext Context { get; set; }

		public event Action Stopped;
		public event System.Action<IPerfContext, IPerfContext> ContextSwitched;
		public event System.Action<PerfEvent> EventRecorded;
		public event System.Action<PerfCounter> CounterRecorded;
		public event System.Action<PerfTimer> TimerStarted;
		public event System.Action<PerfTimer> TimerStopped;
		public event System.Action Paused;
		public event System.Action UnPaused;

		public void Pause ()
		{
			IsPaused = true;
			if (Paused != null) {
				Paused();
			}

			// Context must be set, for example by SwitchContext, before Pause or UnPause, and the
			// event fires before the context is paused.
			Context.Pause();
		}
		
		public void UnPause ()
		{
			IsPaused = false;
			if (UnPaused != null) {
				UnPaused();
			}

			Context.UnPause();
		}

		public void Stop ()
		{
			IsStopped = true;
			StopTime = Time;

			if (Stopped != null) {
				Stopped();
			}
		}
		
		/// <summary>
		/// Starting a name that is already running replaces the stored timer without stopping it.
		/// </summary>
		public void StartTimer (string timerName, string timerCategory = null)
		{
			var timer = new PerfTimer(timerName, timerCategory, TimeProvider);
			_timers[timerName] = timer;
			timer.Start();
			
			if (TimerStarted != null) {
				TimerStarted(timer);
			}
		}

		public void StopTimer (string timerName, string timerCategory = null)
		{
			// Stopping an unknown name throws KeyNotFoundException from the dictionary lookup; the
			// timer is removed only after TimerStopped handlers have run.
			_timers[timerName].Stop();
			if (TimerStopped != null) {
				TimerStopped(_timers[timerName]);
			}
			_timers.Remove(timerName);
		}

		public IPerfContext SwitchContext (string context, object payload)
		{
			var lastContext = Context;
			if (Context != null) {
				lastContext.Close();
			}
			Context = new Profiling.Internal.PerfContext(Guid.NewGuid().ToString(), context, payload, TimeProvider);

			// A context created while the recorder is paused starts paused so its pause time keeps
			// counting.
			if (IsPaused) {
				Context.Pause();
			}

			if (ContextSwitched != null) {
				ContextSwitched(lastContext, Context);
			}

			return Context;
		}

		public void RecordEvent (string name, string category = null, object payload = null)
		{
			if (EventRecorded != null) {
				EventRecorded(new PerfEvent(name, category, Time, payload));
			}
		}

		public void RecordCounter (string name, IEnumerable<KeyValuePair<string, double>> series, string category = null)
		{
			if (CounterRecorded != null) {
				CounterRecorded(new PerfCounter(name, series, category, Time));
			}
		}
	}
}
