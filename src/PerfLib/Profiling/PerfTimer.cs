/*
 * A stopwatch over an injectable clock, by default UTC ticks of 100 ns, that subtracts paused time
 * from its elapsed value. Start, pause and stop times use -1 as not set, and each transition
 * throws InvalidOperationException when called in the wrong state; a timer can be started only
 * once. Example: start at 0, pause at 100, unpause at 150 and stop at 400 give PauseTime 50 and
 * Elapsed 350.
 */
using System;

namespace BridaFen.PerfLib.Profiling
{
	public class PerfTimer
	{
		public static readonly Func<long> DefaultTimeProvider = () => DateTime.UtcNow.Ticks;

		public readonly string name;
		public readonly string category;
		private long _startTime;
		private long _stopTime;
		private long _pauseTime;
		private long _currentPause;
		public readonly Func<long> timerProvider;
		
		public PerfTimer (string name = null, Func<long> timeProvider = null)
			: this(name, null, timeProvider)
		{
		}

		public PerfTimer (string name, string category, Func<long> timeProvider = null)
		{
			this.name = name;
			this.category = category;

			timerProvider = timeProvider ?? DefaultTimeProvider;
			_startTime = -1;
			_stopTime = -1;
			_currentPause = -1;
		}

		public long StartTime { get { return _startTime; } }
		/// <summary>
		/// With tick values, dividing by 10 gives microseconds and by 10000 milliseconds.
		/// </summary>
		public long StartTimeMicro { get { return (_startTime / 10L); } }
		public long StartTimeMilli { get { return (_startTime / 10000L); } }
		public bool IsStarted { get { return _startTime >= 0; } }
		public long StopTime { get { return _stopTime; } }
		public long StopTimeMicro { get { return (_stopTime / 10L); } }
		public long StopTimeMilli { get { return (_stopTime / 10000L); } }
		public bool IsStopped { get { return _stopTime >= 0; } }
		public long Elapsed { get {
				if (_startTime < 0) {
					return 0;
				}

				if (_stopTime < 0) {
					// While running, elapsed is measured against the current clock and excludes a
					// pause still in progress, since PauseTime adds it live.
					return timerProvider() - _startTime - PauseTime;
				}

				return _stopTime - _startTime - PauseTime;
			} }
		public long ElapsedMicro { get { return (Elapsed / 10L); } }
		public long ElapsedMilli { get { return (Elapsed / 10000L); } }
		public long PauseTime { get {
				if (_currentPause < 0) {
					return _pauseTime;
				}
				return _pauseTime + (timerProvider() - _currentPause);
			} }
		/// <summary>
		/// These use only completed pauses, so a pause still in progress is not counted until
		/// UnPause.
		/// </summary>
		public long PauseTimeMicro { get { return (_pauseTime / 10L); } }
		public long PauseTimeMilli { get { return (_pauseTime / 10000L); } }
		public bool IsPaused { get { return _currentPause >= 0; } }

		public void Start ()
		{
			if (IsStarted) {
				throw new InvalidOperationException(string.Format("Can't start timer {0}: already started!", name));
			}

			_startTime = timerProvider();
		}

		public void Pause ()
		{
			if (IsPaused) {
				throw new InvalidOperationException(string.Format("Can't pause timer {0}: already paused!", name));
			}
			if (!IsStarted) {
				throw new InvalidOperationException(string.Format("Can't pause timer {0}: not started!", name));
			}

			_currentPause = timerProvider();
		}

		public void UnPause () {
			if (!IsPaused) {
				throw new InvalidOperationException(string.Format("Can't unpause timer {0}: not paused!", name));
			}

			_pauseTime += timerProvider() - _currentPause;
			_currentPause = -1;
		}

		public void Stop () {
			if (!IsStarted) {
				throw new InvalidOperationException(string.Format("Can't stop timer {0}: not started!", name));
			}
			if (IsStopped) {
				throw new InvalidOperationException(string.Format("Can't stop timer {0}: already stopped!", name));
			}

			// Stopping while paused first ends the pause, so the pause time stops growing at the
			// stop time.
			if (IsPaused) {
				UnPause();
			}

			_stopTime = timerProvider();
		}
	}
}
