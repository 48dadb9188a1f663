using System;
using UnityEngine;
using System.Collections;

namespace BridaFen.TimeModule {
    /// <summary>
    /// Modification of Unity's wait for seconds. It does not
    /// return object, but serves exactly the same purpose,
    /// waiting for a particular amount of seconds to pass.
    /// </summary>
    public class WaitForSeconds:IEnumerator {
        /// <summary>
        /// Yields null each step while waiting; the clock starts at the first MoveNext, not at
        /// construction.
        /// </summary>
        readonly ITimeProvider _timeProvider;
        readonly float _duration;
        float _startTime;
        bool _began;
        bool _finished;
        /// <summary>
        /// Initializes a new instance of the <see cref="WaitForSeconds"/> class.
        /// </summary>
        /// <param name="timeProvider">Time provider used to get current time.</param>
        /// <param name="duration">Duration in seconds to wait.</param>
        public WaitForSeconds(ITimeProvider timeProvider, float duration) {
            if (timeProvider == null)
                throw new ArgumentNullException("timeProvider");
            if (duration < 0)
                throw new ArgumentOutOfRangeException("duration");
            _timeProvider = timeProvider;
            _duration = duration;
        }
        #region IEnumerator implementation
        public object Current {
            get { return null; }
        }
        /// <summary>
        /// Lets the same instance wait again, with the clock restarting at the next MoveNext.
        /// </summary>
        public void Reset() {
            _began = false;
            _finished = false;
            _startTime = 0.0f;
        }
        public bool MoveNext() {
            // A zero duration finishes at once without waiting a step.
            if (_finished || _duration == 0.0f) return false;
            var now = _timeProvider.Time;
            if (!_began) {
                _began = true;
                _startTime = now;
            }
            // Duration 1 begun at time 10 ends on the first step at 11 or later.
            if (now - _startTime >= _duration) {
                _finished = true;
                return false;
            }
            return true;
        }
        #endregion
    }
}
