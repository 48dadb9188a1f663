/*
 * Builds one analytics dictionary per recorder context and raises AnalyticsProduced with it when
 * the recorder switches away from that context. Each context switch first completes the open
 * dictionary with the next context, durations, frame-time and heap statistics and memory readings.
 * It then resets both anomaly detectors and opens a fresh dictionary for the new context. Events
 * and stopped timers in between are tallied into sub-dictionaries held inside the open dictionary,
 * so anything recorded before the first switch is dropped. Stopping the recorder or disposing only
 * detaches the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BridaFen.PerfLib.Profiling
{
	public class AnalyticsListener : IDisposable
	{
		/// <summary>
		/// The three checkers are required; the recorder may be null and attached later through
		/// OnRecorderStarted.
		/// </summary>
		public AnalyticsListener (IRecorderState recorder, IMemoryChecker memoryChecker, IAnomalyDetector frameTimeDetector, IAnomalyDetector heapDetector)
		{
			if (memoryChecker == null) {
				throw new NullReferenceException("memoryChecker");
			}

			if (heapDetector == null) {
				throw new NullReferenceException("heapDetector");
			}
			
			if (frameTimeDetector == null) {
				throw new NullReferenceException("frameTimeDetector");
			}
			
			_memoryChecker = memoryChecker;
			_frameTimeDetector = frameTimeDetector;
			_heapDetector = heapDetector;
			
			if (recorder != null) {
				OnRecorderStarted(recorder);
			}
		}

		/// <summary>
		/// Analytics are only raised on a context switch, so the open context's dictionary is not
		/// published here.
		/// </summary>
		public void Dispose ()
		{
			HandleStopped();
		}
		
		public const string KEY_CONTEXT = "current_scene";
		public const string KEY_CONTEXT_ID = "current_intance_id";
		public const string KEY_PREVIOUS = "previous_scene";
		public const string KEY_PREVIOUS_ID = "previous_instance_id";
		public const string KEY_NEXT = "next_scene";
		public const string KEY_NEXT_ID = "next_instance_id";
		public const string KEY_DURATION = "duration";
		public const string KEY_PAUSE_DURATION = "pause_duration";
		public const string KEY_EVENT_COUNTS = "events";
		public const string KEY_PAYLOAD = "payload";
		public const string KEY_FRAME_TIME_MEAN = "frame_time_mean";
		public const string KEY_FRAME_TIME_STD_DEV = "frame_time_stdev";
		public const string KEY_HEAP_SIZE_MEAN = "heap_size_mean";
		public const string KEY_HEAP_SIZE_STD_DEV = "heap_size_stdev";
		public const string KEY_TIMERS = "timers";
		public const string KEY_MEM_SYSTEM_SIZE = "mem_system_size";
		public const string KEY_MEM_HEAP_SIZE = "mem_heap_size";
		public const string KEY_MEM_GC_COUNT = "mem_gc_count";

		private IRecorderState _recorder;
		private IMemoryChecker _memoryChecker;
		private IAnomalyDetector _frameTimeDetector;
		private IAnomalyDetector _heapDetector;
		private IPerfContext _context;
		private Dictionary<string, object> _analytics;
		private Dictionary<string, int> _eventsCounts;
		private Dictionary<string, long> _timers;
		
		/// <summary>
		/// Detaching from the previous recorder first keeps only one recorder feeding this
		/// listener; the open dictionary survives the swap.
		/// </summary>
		public void OnRecorderStarted (IRecorderState recorder)
		{
			if (_recorder != null) {
				_recorder.Stopped -= HandleStopped;
				_recorder.ContextSwitched -= HandleContextSwitched;
				_recorder.EventRecorded -= HandleEventRecorded;
				_recorder.TimerStopped -= HandleTimerStopped;;
			}

			_recorder = recorder;
			_recorder.Stopped += HandleStopped;
			_recorder.ContextSwitched += HandleContextSwitched;
			_recorder.EventRecorded += HandleEventRecorded;
			_recorder.TimerStopped += HandleTimerStopped;
		}
	
		public event Action<object> AnalyticsProduced;
		
		/// <summary>
		/// Also reached from Dispose; the null check makes repeated calls do nothing.
		/// </summary>
		private void HandleStopped ()
		{
			if (_recorder != null) {
				_recorder.Stopped -= HandleStopped;
				_recorder.ContextSwitched -= HandleContextSwitched;
				_recorder.EventRecorded -= HandleEventRecorded;
				_recorder.TimerStopped -= HandleTimerStopped;
				
				_recorder = null;
			}
		}
	
		private void HandleContextSwitched (IPerfContext previous, IPerfContext current)
		{
			// False only before the first switch; otherwise the closing values join the context,
			// event and timer entries already written.
			if (_analytics != null) {
				_analytics[KEY_NEXT] = current != null ? current.Name : null;
				_analytics[KEY_NEXT_ID] = current != null ? current.Id : null;
				// Millisecond values of the context being left, or 0 when there was none.
				_analytics[KEY_DURATION] = previous != null ? previous.ElapsedMilli : 0;
				_analytics[KEY_PAUSE_DURATION] = previous != null ? previous.PauseTimeMilli : 0;
				
				// Rounded to two decimals, e.g. a mean of 16.6667 becomes 16.67.
				_analytics[KEY_FRAME_TIME_MEAN] = Math.Round(_frameTimeDetector.Stats.Average, 2);
				_analytics[KEY_FRAME_TIME_STD_DEV] = Math.Round(_frameTimeDetector.Stats.StdDev, 2);

				_analytics[KEY_MEM_HEAP_SIZE] = _memoryChecker.HeapSize;
				_analytics[KEY_MEM_SYSTEM_SIZE] = _memoryChecker.SystemMemorySize;
				_analytics[KEY_MEM_GC_COUNT] = _memoryChecker.GcCount;
				_analytics[KEY_HEAP_SIZE_MEAN] = Math.Round(_heapDetector.Stats.Average, 2);
				_analytics[KEY_HEAP_SIZE_STD_DEV] = Math.Round(_heapDetector.Stats.StdDev, 2);
				_analytics[KEY_FRAME_TIME_MEAN] = Math.Round(_frameTimeDetector.Stats.Average, 2);
				_analytics[KEY_FRAME_TIME_STD_DEV] = Math.Round(_frameTimeDetector.Stats.StdDev, 2);
				_analytics[KEY_HEAP_SIZE_MEAN] = Math.Round(_heapDetector.Stats.Average, 2);
				_analytics[KEY_HEAP_SIZE_STD_DEV] = Math.Round(_heapDetector.Stats.StdDev, 2);

				if (AnalyticsProduced != null) {
					// Subscribers get the live dictionary; this listener stops writing to it
					// because new dictionaries replace it below.
					AnalyticsProduced(_analytics);
				}
			}

			// Reset on every switch so the next means and deviations cover only the new context.
			_heapDetector.Reset();
			_frameTimeDetector.Reset();

			_context = current;
			_analytics = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			_analytics[KEY_CONTEXT] = _context != null ? _context.Name : null;
			_analytics[KEY_CONTEXT_ID] = _context != null ? _context.Id : null;
			_analytics[KEY_PREVIOUS] = previous != null ? previous.Name : null;
			_analytics[KEY_PREVIOUS_ID] = previous != null ? previous.Id : null;
			// Like the lines above, a switch to a null context leaves the payload null.
			_analytics[KEY_PAYLOAD] = current != null ? current.Payload : null;

			// Stored by reference in the analytics, so later counts show up there without copying.
			_eventsCounts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			_analytics[KEY_EVENT_COUNTS] = _eventsCounts;
			
			_timers = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
			_analytics[KEY_TIMERS] = _timers;
		}
	
		private void HandleEventRecorded (PerfEvent perfEvent)
		{
			if (_eventsCounts == null) {
				return;
			}
			
			// E.g. category "ui" and name "click" give "ui_click", and no category gives "click";
			// keys differing only in case share one count.
			var key = FormatKey(perfEvent.name, perfEvent.category);
			int count;
			if (!_eventsCounts.TryGetValue(key, out count)) {
				count = 0;
			}

			_eventsCounts[key] = count + 1;
		}
		
		private void HandleTimerStopped (PerfTimer timer)
		{
			if (_analytics == null) {
				return;
			}
			
			if (timer == null) {
				throw new NullReferenceException("Timer can't be null!");
			}
			
			if (_timers == null) {
				_timers = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
			}

			// Only the first stop of a timer name within a context is kept.
			if (_timers.ContainsKey(timer.name)) {
				return;
			}

			_timers[timer.name] = timer.ElapsedMilli;
		}

		private static string FormatKey (string eventName, string category)
		{
			if (String.IsNullOrEmpty(category)) {
				return eventName;
			} else {
				return string.Format("{0}_{1}", category, eventName);
			}
		}
	}
}
