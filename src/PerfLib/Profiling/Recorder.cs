using System;
using System.Collections;
using System.Collections.Generic;
using BridaFen.Concurrency;
using System.Runtime.CompilerServices;

namespace BridaFen.PerfLib.Profiling
{
    /// <summary>
    /// Static entry point for recording: every call is a no-op when no recorder is running, and
    /// level and category filters are checked before forwarding to the current state.
    /// </summary>
    public static class Recorder
    {
        /// <summary>
        /// Null whenever no recorder is running; each method copies it to a local first so a
        /// concurrent StopRecorder cannot null it between the check and the call.
        /// </summary>
        private static IRecorderState _state;

        /// <summary>
        /// Event fired when the recorder is started
        /// </summary>
        public static event Action<IRecorderState> RecorderStarted;

        /// <summary>
        /// Event fired when the recorder is stopped
        /// </summary>
        public static event Action<IRecorderState> RecorderStopped;

        /// <summary>
        /// Get the current recorder state, which is null when no recorder is running
        /// </summary>
        public static IRecorderState CurrentState
        {
            get { return _state; }
        }

        /// <summary>
        /// Calls whose level is above this value are dropped, so level 1 records only level-1 calls
        /// and raising it admits finer detail.
        /// </summary>
        public static int level = 1;

        /// <summary>
        /// Categories listed here are skipped, matched without regard to case; calls with a null
        /// category are never filtered by it.
        /// </summary>
        public static readonly HashSet<string> blackList = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        #region Control Methods
        /// <summary>
        /// Start a new perf recorder, erasing existing one if needed
        /// </summary>
        public static void StartRecorder(string name, Func<long> timeProvider = null, IRecorderState state = null)
        {
            // erase the previous recorder
            if (_state != null)
                _state.Stop();

            // create the new recorder
            _state = state != null ? state : new RecorderState(name, timeProvider);

            // send the event
            if (RecorderStarted != null)
                RecorderStarted(_state);
        }

        /// <summary>
        /// Stop the perf recorder, the recorder data won't be accessible afterwards
        /// </summary>
        public static void StopRecorder()
        {
            // The field is cleared before Stop runs, so listeners reacting to the stop already see
            // CurrentState as null and cannot record into a finished state.
            var stopped = _state;
            if (stopped == null)
                return;

            _state = null;
            stopped.Stop();

            if (RecorderStopped != null)
                RecorderStopped(stopped);
        }

        /// <summary>
        /// Pause the perf recorder, affects all the levels of recording
        /// </summary>
        public static void PauseRecorder()
        {
            var state = _state;
            if (state == null)
                return;

            state.Pause();
        }

        /// <summary>
        /// Resume the perf recorder, affects all the levels of recording
        /// </summary>
        public static void UnPauseRecorder()
        {
            var state = _state;
            if (state == null)
                return;

            state.UnPause();
        }
        #endregion

        #region Recorder Methods
        /// <summary>
        /// Indicate the recorder we are switching context (common for game scene transition, etc.)
        /// Only one recorder context is active at once.
        /// </summary>
        /// <param name="name">Contextual name</param>
        /// <param name="payload">Extra data</param>
        public static IPerfContext SwitchContext(string name, object payload = null)
        {
            // Returns null when no recorder is running, so callers must check the result before
            // using the context.
            var state = _state;
            if (state == null)
                return null;

            return state.SwitchContext(name, payload);
        }

        /// <summary>
        /// Record an event
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="category"></param>
        /// <param name="payload"></param>
        public static void RecordEvent(string name, int level = 1, string category = null, object payload = null)
        {
            var state = _state;
            // A call passes only when a recorder exists, its level is not above Recorder.level,
            // and its category is not blacklisted.
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                )
                return;

            state.RecordEvent(name, category, payload);
        }

        /// <summary>
        /// Record a counter with multiple series
        /// </summary>
        /// <param name="name"></param>
        /// <param name="series"></param>
        /// <param name="level"></param>
        /// <param name="category"></param>
        public static void RecordCounter(string name, IEnumerable<KeyValuePair<string, double>> series, int level = 1, string category = null)
        {
            var state = _state;
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                )
                return;

            state.RecordCounter(name, series, category);
        }

        /// <summary>
        /// Start a recording block
        /// </summary>
        public static void StartTimer(string name, int level = 1, string category = null)
        {
            var state = _state;
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                )
                return;

            state.StartTimer(name, category);
        }

        /// <summary>
        /// Stop a recording block
        /// </summary>
        public static void StopTimer(string name, int level = 1, string category = null)
        {
            var state = _state;
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                )
                return;

            state.StopTimer(name, category);
        }

        /// <summary>
        /// Record a coroutine
        /// </summary>
        public static IEnumerator RecordCoroutine(string name, IEnumerator coroutine)
        {
            // Delegates to the level overload with level 1 and no category.
            return RecordAction(name, 1, coroutine);
        }

        /// <summary>
        /// Record a coroutine
        /// </summary>
        public static IEnumerator RecordAction(string name, int level, IEnumerator coroutine)
        {
            return RecordCoroutine(name, level, null, coroutine);
        }

        /// <summary>
        /// Record a coroutine
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="category"></param>
        /// <param name="coroutine"></param>
        public static IEnumerator RecordCoroutine(string name, int level, string category, IEnumerator coroutine)
        {
            // A null coroutine gives back null rather than a wrapper, so the caller receives
            // nothing to run.
            if (coroutine == null)
                return null;

            var state = _state;
            // When filtered out, the original coroutine is returned unwrapped so it still runs,
            // just untimed.
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                )
                return coroutine;

            // The timer is started before and stopped after each step, so only time spent inside
            // MoveNext is measured, never the frames waited between steps.
            return new CoroutineDecorator(
                coroutine,
                onBeforeStep: (e, c) => state.StartTimer(name, category),
                onAfterStep: (e, c) => state.StopTimer(name, category)
            );
        }

        /// <summary>
        /// Record a lambda
        /// </summary>
        public static void RecordAction(string name, Action action)
        {
            RecordAction(name, 1, action);
        }

        /// <summary>
        /// Record a lambda
        /// </summary>
        public static void RecordAction(string name, int level, Action action)
        {
            RecordAction(name, level, null, action);
        }

        /// <summary>
        /// Record a lambda
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="action"></param>
        public static void RecordAction(string name, int level, string category, Action action)
        {
            if (action == null)
                return;

            var state = _state;
            // When filtered out the action still runs; only the timing is skipped.
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                ) {
                action();
                return;
            }

            state.StartTimer(name, category);

            // The finally block stops the timer even if the action throws, so a failing action
            // never leaves an open timer under this name.
            try
            {
                action();
            }
            finally
            {
                state.StopTimer(name, category);
            }
        }

        /// <summary>
        /// Record a while loop
        /// </summary>
        public static IEnumerator RecordWhile(string name, Func<bool> condition)
        {
            return RecordWhile(name, 1, condition);
        }

        /// <summary>
        /// Record a while loop
        /// </summary>
        public static IEnumerator RecordWhile(string name, int level, Func<bool> condition)
        {
            return RecordWhile(name, level, null, condition);
        }

        /// <summary>
        /// Record a while loop
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="category"></param>
        /// <param name="condition"></param>
        public static IEnumerator RecordWhile(string name, int level, string category, Func<bool> condition)
        {
            // The checks run on the first MoveNext, not at the call, because this is an iterator,
            // so the recorder state is read when the loop actually starts.
            if (condition == null)
                yield break;

            var state = _state;
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                ) {
                while (condition())
                    yield return null;
                yield break;
            }

            // This covers wall time across all frames until the condition turns false; if the
            // enumerator is abandoned early, StopTimer is never reached and the timer stays open
            // until the state stops.
            state.StartTimer(name, category);

            while (condition())
                yield return null;

            state.StopTimer(name, category);
        }

        /// <summary>
        /// Record an until loop
        /// </summary>
        public static IEnumerator RecordUntil(string name, Func<bool> condition)
        {
            return RecordUntil(name, 1, condition);
        }

        /// <summary>
        /// Record an until loop
        /// </summary>
        public static IEnumerator RecordUntil(string name, int level, Func<bool> condition)
        {
            return RecordUntil(name, level, null, condition);
        }

        /// <summary>
        /// Record an until loop
        /// </summary>
        /// <param name="name"></param>
        /// <param name="level"></param>
        /// <param name="category"></param>
        /// <param name="condition"></param>
        public static IEnumerator RecordUntil(string name, int level, string category, Func<bool> condition)
        {
            if (condition == null)
                yield break;

            var state = _state;
            if (state == null
                || Recorder.level < level
                || category != null && blackList.Contains(category)
                ) {
                while (!condition())
                    yield return null;
                yield break;
            }

            // This mirrors RecordWhile: it waits until the condition becomes true and has the same
            // open-timer behaviour if the enumerator is abandoned.
            state.StartTimer(name, category);

            while (!condition())
                yield return null;

            state.StopTimer(name, category);
        }
        #endregion
    }
}
