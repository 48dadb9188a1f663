using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BridaFen.PerfLib.Profiling
{
    /// <summary>
    /// Holds one recording session: a root timer for the whole session, the open named timers, and
    /// the current context, with events raised for each record.
    /// </summary>
    public class RecorderState : IRecorderState
    {
        readonly string name;
        readonly PerfTimer _timer;
        /// <summary>
        /// Keyed by category and name, case-insensitive; only one timer per key can be open at
        /// once.
        /// </summary>
        readonly Dictionary<string, PerfTimer> _activeTimers;

        /// <summary>
        /// Event fired when the recorder state is stopped
        /// </summary>
        public event Action Stopped;

        /// <summary>
        /// Event fired when the recorder context is switched (only one active at a time)
        /// </summary>
        public event Action<IPerfContext, IPerfContext> ContextSwitched;

        /// <summary>
        /// Event fired when an event is recorded
        /// </summary>
        public event Action<PerfEvent> EventRecorded;

        /// <summary>
        /// Event fired when a counter is recorded
        /// </summary>
        public event Action<PerfCounter> CounterRecorded;

        /// <summary>
        /// Event fired when a timer starts
        /// </summary>
        public event Action<PerfTimer> TimerStarted;

        /// <summary>
        /// Event fired when a timer stops
        /// </summary>
        public event Action<PerfTimer> TimerStopped;

        /// <summary>
        /// Event fired when this record state is paused (timers might be paused or overriden by higher
        /// level recording)
        /// </summary>
        public event Action Paused;

        /// <summary>
        /// Event fired when this record state is resumed
        /// </summary>
        public event Action UnPaused;

        #region Properties
        public string Name
        {
            get { return name; }
        }

        public long StartTime
        {
            get { return _timer.StartTime; }
        }

        public long StopTime
        {
            get { return _timer.StopTime; }
        }

        public long Elapsed
        {
            get { return _timer.Elapsed; }
        }

        public long PauseTime
        {
            get { return _timer.PauseTime; }
        }

        public Func<long> TimeProvider
        {
            get { return _timer.timerProvider; }
        }

        public bool IsStopped
        {
            get;
            private set;
        }

        public IPerfContext Context
        {
            get;
            private set;
        }

        public bool IsPaused
        {
            get { return _timer.IsPaused; }
        }
        #endregion

        public RecorderState(string name = null, Func<long> timeProvider = null)
        {
            this.name = name;

            _timer = new PerfTimer(name, timeProvider);
            // The root timer starts at construction, so StartTime marks when the session was
            // created.
            _timer.Start();

            _activeTimers = new Dictionary<string, PerfTimer>(StringComparer.InvariantCultureIgnoreCase);
        }

        public void Pause()
        {
            // Repeated Pause calls do nothing, so listeners see Paused only once per pause.
            if (IsPaused)
                return;

            _timer.Pause();

            // Only timers still running are paused, so a timer already paused on its own is not
            // paused twice.
            if (_activeTimers != null)
                foreach (var timer in _activeTimers.Values)
                    if (!timer.IsPaused)
                        timer.Pause();

            if (Context != null)
                Context.Pause();

            if (Paused != null)
                Paused();
        }

        public void UnPause()
        {
            if (!IsPaused)
                return;

            _timer.UnPause();

            if (_activeTimers != null)
                foreach (var timer in _activeTimers.Values)
                    if (timer.IsPaused)
                        timer.UnPause();

            if (Context != null)
                Context.UnPause();

            if (UnPaused != null)
                UnPaused();
        }

        public IPerfContext SwitchContext(string context, object payload)
        {
            var oldContext = Context;
            if (oldContext != null)
                oldContext.Close();

            // Each context gets a fresh GUID id, so two contexts with the same name stay distinct.
            Context = new Internal.PerfContext(Guid.NewGuid().ToString(), context, payload, TimeProvider);

            // A context opened while the session is paused starts paused, so it stays in step with
            // the other timers.
            if (IsPaused)
                Context.Pause();

            if (ContextSwitched != null)
                ContextSwitched(oldContext, Context);

            return Context;
        }

        // StartTimerEvent
        public void StartTimer(string timerName, string timerCategory = null)
        {
            // no post-mortem start
            if (IsStopped)
                return;

            // A null category keys by the name alone; otherwise the key is "category:name", so the
            // same name under two categories gives two separate timers.
            var key = BuildTimerKey(timerName, timerCategory);

            // skipping a consecutive start
            if (_activeTimers.ContainsKey(key))
                return;

            // record a new timer
            var timer = new PerfTimer(timerName, timerCategory, TimeProvider);
            // A second start on the same key is ignored, so nested or repeated starts keep the
            // first start time.
            _activeTimers.Add(key, timer);

            timer.Start();

            // A timer started while the session is paused starts paused, like the context.
            if (IsPaused)
                timer.Pause();

            if (TimerStarted != null)
                TimerStarted(timer);
        }

        // StopTimerEvent
        public void StopTimer(string timerName, string timerCategory = null)
        {
            // no post-mortem stopping
            if (IsStopped)
                return;

            var key = BuildTimerKey(timerName, timerCategory);

            // trying to locate the timer, may not be found
            PerfTimer activeTimer;
            // A stop with no matching start is silently ignored.
            if (!_activeTimers.TryGetValue(key, out activeTimer))
                return;

            // skipping consecutive stop
            if (activeTimer.IsStopped)
                return;

            // finish the timer
            activeTimer.Stop();

            // discard completed timer
            _activeTimers.Remove(key);

            if (TimerStopped != null)
                TimerStopped(activeTimer);
        }

        // RecordEvent
        public void RecordEvent(string name, string category = null, object payload = null)
        {
            // no post-mortem record
            if (IsStopped)
                return;

            // Events carry UTC wall-clock ticks, not the TimeProvider value used by the timers.
            if (EventRecorded != null)
                EventRecorded(new PerfEvent(name, category, DateTime.UtcNow.Ticks, payload));
        }

        // RecordCounter
        public void RecordCounter(string name, IEnumerable<KeyValuePair<string, double>> series, string category = null)
        {
            // no post-mortem record
            if (IsStopped)
                return;

            if (CounterRecorded != null)
                CounterRecorded(new PerfCounter(name, series, category, DateTime.UtcNow.Ticks));
        }

        /// <summary>
        /// Marks the recorder session as completed
        /// </summary>
        public void Stop()
        {
            if (IsStopped)
                return;

            // stop all remaining timers
            foreach (var activeTimer in _activeTimers.Values)
            {
                // skip already stopped timers
                if (activeTimer.IsStopped)
                    continue;

                activeTimer.Stop();

                if (TimerStopped != null)
                    TimerStopped(activeTimer);
            }

            // reset
            _activeTimers.Clear();

            // indicate post-mortem
            IsStopped = true;

            _timer.Stop();

            if (Stopped != null)
                Stopped();
        }

        private static string BuildTimerKey(string name, string category)
        {
            return category == null ? name : string.Format("{0}:{1}", category, name);
        }
    }
}
