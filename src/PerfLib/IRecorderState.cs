using System;
using System.Collections.Generic;
using BridaFen.PerfLib.Profiling;

namespace BridaFen.PerfLib
{
    /// <summary>
    /// A recorder wrapper that controls lifetimes
    /// </summary>
    public interface IRecorderState
    {
        /// <summary>
        /// Notifications for the recorder lifecycle: stop, pause, context switches, events,
        /// counters and timers.
        /// </summary>
        event Action Stopped;
        /// <summary>
        /// Receives two contexts, which line up with the old and new context of a switch.
        /// </summary>
        event Action<IPerfContext, IPerfContext> ContextSwitched;
        event Action<PerfEvent> EventRecorded;
        event Action<PerfCounter> CounterRecorded;
        event Action<PerfTimer> TimerStarted;
        event Action<PerfTimer> TimerStopped;
        event Action Paused;
        event Action UnPaused;

        string Name { get; }

        long StartTime { get; }

        long StopTime { get; }

        long Elapsed { get; }

        /// <summary>
        /// Time spent paused, in the units of TimeProvider.
        /// </summary>
        long PauseTime { get; }

        /// <summary>
        /// Used to recording time
        /// </summary>
        Func<long> TimeProvider { get; }

        /// <summary>
        /// Stop leaves the recorder no longer collecting data.
        /// </summary>
        bool IsStopped { get; }

        /// <summary>
        /// The current context
        /// </summary>
        IPerfContext Context { get; }

        /// <summary>
        /// Pause and UnPause toggle this state; PauseTime is their accumulated total.
        /// </summary>
        bool IsPaused { get; }

        void Pause();

        void UnPause();

        /// <summary>
        /// Stops the metrics recorder from collecting data
        /// </summary>
        void Stop();

        /// <summary>
        /// Starts a new perf timer
        /// </summary>
        void StartTimer(string timerName, string timerCategory = null);

        /// <summary>
        /// Stops a perf timer
        /// </summary>
        void StopTimer(string timerName, string timerCategory = null);

        /// <summary>
        /// Switch to a new correlation id
        /// </summary>
        IPerfContext SwitchContext(string context, object payload);

        /// <summary>
        /// Records a timestamped event
        /// </summary>
        void RecordEvent(string name, string category = null, object payload = null);

        /// <summary>
        /// Records a timestamped counter
        /// </summary>
        void RecordCounter(string name, IEnumerable<KeyValuePair<string, double>> series, string category = null);
    }
}
