/*
 * Streams recorder activity as Trace Event Format JSON to one TCP client. Recorder handlers run on
 * the recorder's thread; they only format a line and append it to a shared queue under its lock. A
 * background thread accepts one client, then subscribes to recorder start-up and drains the queue
 * into the socket, one flushed line per event. The first line opens the traceEvents array and
 * every later event ends with a comma, so the stream forms complete JSON only after the Stop line
 * closes the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using S = System.Object;

namespace BridaFen.PerfLib.Profiling
{
	public class GoogleChromeTraceListener : IDisposable
	{
		/// <summary>
		/// Phases follow the Trace Event Format: i instant, n async instant, C counter, b and e
		/// async begin and end; s is the instant's scope, g global and p process; pid carries the
		/// recorder name.
		/// </summary>
		const string START_FORMAT = @"{{ ""traceEvents"": [{{ ""name"": ""Start"", ""cat"": ""Recorder"", ""ph"": ""i"", ""pid"": ""{0}"", ""ts"": {1}, ""s"": ""g"" }},";
		const string STOP_FORMAT = @"{{ ""name"": ""Stop"", ""cat"": ""Recorder"", ""ph"": ""i"", ""pid"": ""{0}"", ""ts"": {1}, ""s"": ""g"" }}]}}";
		const string PAUSE_FORMAT = @"{{ ""name"": ""Pause"", ""cat"": ""Recorder"", ""ph"": ""i"", ""pid"": ""{0}"", ""ts"": {1}, ""s"": ""g"" }},";
		const string UN_PAUSE_FORMAT = @"{{ ""name"": ""UnPause"", ""cat"": ""Recorder"", ""ph"": ""i"", ""pid"": ""{0}"", ""ts"": {1}, ""s"": ""g"" }},";
		const string SWITCH_CONTEXT_FORMAT = @"{{ ""name"": ""{0}"", ""cat"": ""ContextSwitch"", ""ph"": ""i"", ""pid"": ""{1}"", ""ts"": {2}, ""s"": ""p"", ""args"": {3} }},";
		const string RECORD_EVENT_FORMAT = @"{{ ""name"": ""{0}"", ""id"": ""{0}"", ""cat"": ""{1}"", ""ph"": ""n"", ""pid"": ""{2}"", ""ts"": {3}, ""s"": ""p"", ""args"": {4} }},";
		const string RECORD_COUNTER_FORMAT = @"{{ ""name"": ""{0}"", ""cat"": ""{1}"", ""ph"": ""C"", ""pid"": ""{2}"", ""ts"": {3}, ""s"": ""p"", ""args"": {{{4}}} }},";
		const string TIMER_START_FORMAT = @"{{ ""name"": ""{0}"", ""id"": ""{0}"", ""cat"": ""{1}"", ""ph"": ""b"", ""pid"": ""{2}"", ""ts"": {3} }},";
		const string TIMER_STOP_FORMAT = @"{{ ""name"": ""{0}"", ""id"": ""{0}"", ""cat"": ""{1}"", ""ph"": ""e"", ""pid"": ""{2}"", ""ts"": {3} }},";

		private readonly TcpListener _listener;
		private readonly Thread _thread;
		private readonly LinkedList<string> _eventQueue;

		private IRecorderState _recorder;

		/// <summary>
		/// The listener starts at once and the thread blocks until a client connects; nothing is
		/// queued before then because only that thread attaches the recorder handlers.
		/// </summary>
		public GoogleChromeTraceListener (int port = 8060)
		{
			_eventQueue = new LinkedList<string>();
			_listener = new TcpListener(port);
			_thread = new Thread(ThreadFunc);
			_thread.Priority = ThreadPriority.BelowNormal;
			_thread.IsBackground = true;
			_listener.Start();
			_thread.Start();
		}

		public void Dispose ()
		{
			Recorder.StopRecorder();
			_listener.Stop();
			_thread.Abort();
		}
		
		private void HandleRecorderStarted (IRecorderState recorder)
		{
			_recorder = recorder;
			Notify(START_FORMAT, _recorder.Name, 0);

			_recorder.ContextSwitched += HandleContextSwitched;
			_recorder.Paused += HandlePaused;
			_recorder.UnPaused += HandleUnPaused;
			_recorder.EventRecorded += HandleEventRecorded;
			_recorder.CounterRecorded += HandleCounterRecorded;
			_recorder.TimerStarted += HandleTimerStarted;
			_recorder.TimerStopped += HandleTimerStopped;
			_recorder.Stopped += HandleSessionStopped;
			
			// If the recorder already stopped, the Stop line is written at once so the array is
			// still closed.
			if (_recorder.IsStopped) {
				HandleSessionStopped();
			}
		}
		
		private void HandleContextSwitched (IPerfContext previous, IPerfContext current)
		{
			// Timestamps are differences from the recorder start divided by 10, the same scaling
			// PerfTimer uses for its Micro values.
			Notify(SWITCH_CONTEXT_FORMAT, current.Name, _recorder.Name, (current.StartTime - _recorder.StartTime) / 10, Newtonsoft.Json.JsonConvert.SerializeObject(current.Payload));
		}
		
		private void HandlePaused ()
		{
			Notify(PAUSE_FORMAT, _recorder.Name, (_recorder.Elapsed + _recorder.PauseTime) / 10L);
		}
		
		private void HandleUnPaused ()
		{
			Notify(UN_PAUSE_FORMAT, _recorder.Name, (_recorder.Elapsed + _recorder.PauseTime) / 10L);
		}
			
		private void HandleEventRecorded (PerfEvent perfEvent)
		{
			Notify(RECORD_EVENT_FORMAT, perfEvent.name, perfEvent.category, _recorder.Name, (perfEvent.timestamp - _recorder.StartTime) / 10, Newtonsoft.Json.JsonConvert.SerializeObject(perfEvent.payload));
		}

		private void HandleCounterRecorded (PerfCounter perfEvent)
		{
			// Each series entry becomes a JSON member inside args, e.g. fps 60 and ms 16.5 give
			// "fps": 60, "ms": 16.5.
			Notify(RECORD_COUNTER_FORMAT, perfEvent.name, perfEvent.category, _recorder.Name, (perfEvent.timestamp - _recorder.StartTime) / 10, string.Join(", ", perfEvent.series.Select(kv => string.Format("\"{0}\": {1}", kv.Key, kv.Value)).ToArray()));
		}
		
		private void HandleTimerStarted(PerfTimer timer)
		{
			Notify(TIMER_START_FORMAT, timer.name, timer.category, _recorder.Name, (timer.StartTime - _recorder.StartTime) / 10);
		}

		private void HandleTimerStopped(PerfTimer timer)
		{
			Notify(TIMER_STOP_FORMAT, timer.name, timer.category, _recorder.Name, (timer.StopTime - _recorder.StartTime) / 10);
		}

		/// <summary>
		/// Writes the closing Stop line and clears the recorder for the next RecorderStarted
		/// notification.
		/// </summary>
		private void HandleSessionStopped ()
		{
			_recorder.TimerStarted -= HandleTimerStarted;
			_recorder.TimerStopped -= HandleTimerStopped;
			_recorder.Stopped -= HandleSessionStopped;
			Notify(STOP_FORMAT, _recorder.Name, (_recorder.StopTime - _recorder.StartTime) / 10);
			_recorder = null;
		}

		private void Notify (string format, params S[] args)
		{
			lock (_eventQueue) {
				_eventQueue.AddLast(string.Format(format, args));
				// Pulse wakes the writer thread if it is waiting on the empty queue.
				Monitor.Pulse(_eventQueue);
			}
		}

		/// <summary>
		/// The socket writes happen outside the queue lock, so a slow client does not block
		/// Notify calls.
		/// </summary>
		private void ThreadFunc ()
		{
			try {
				using (var client = _listener.AcceptTcpClient())
				using (var writer = new System.IO.StreamWriter(client.GetStream())) {
					Recorder.RecorderStarted += HandleRecorderStarted;

					if (Recorder.CurrentState != null) {
						HandleRecorderStarted(Recorder.CurrentState);
					}

					while (true) {
						string line = null;
						lock (_eventQueue) {
							// The loop around Wait re-checks the queue after each wake-up, so the
							// dequeue below only runs on a non-empty queue.
							while (!_eventQueue.Any()) {
								Monitor.Wait(_eventQueue);
							}

							var first = _eventQueue.First;
							if (first != null) {
								_eventQueue.RemoveFirst();
								line = first.Value;
							}
						}
						if (line != null) {
							writer.WriteLine(line);
							writer.Flush();
						}
					}
				}
			} catch (System.IO.IOException) {
			} finally {
				// Reached when the client disconnects and a write throws IOException, detaching
				// from recorder start-ups.
				Recorder.RecorderStarted -= HandleRecorderStarted;
			}
		}
	}
}
