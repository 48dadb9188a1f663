/*
 * Countdown timer advanced by Tick with elapsed seconds: it adds up time, raises Ticked on each
 * step, and on reaching duration disables itself, raises Elapsed and may restart.
 */
using System;
namespace BridaFen.TimeModule
{
    public class Timer : ITickable, ITimer
    {
        bool _enabled;
        #region ITimer implementation
        public event Action<float> Ticked;
        public event Action Elapsed;
        public event Action EnabledChanged;
        #endregion
        public Timer() {
            _enabled = false;
        }
        #region ITimer implementation
        public float duration { get; set; }
        /// <summary>
        /// Goes negative on overshoot: with duration 2, ticks of 1.5 and 1 give -0.5.
        /// </summary>
        public float remaining { get { return duration - totalTime; } }
        public bool enabled { 
            get { return _enabled; }
            // EnabledChanged fires only on an actual change, so setting the same value again
            // raises nothing.
            set { if (_enabled != value) {
                    _enabled = value;
                    if (EnabledChanged != null)
                        EnabledChanged();
                } }
        }
        #endregion
        #region ITimer implementation
        public bool autoReset { get; set; }
        public float totalTime { get; private set; }
        #endregion
        #region ITickable implementation
        public void Tick(float deltaTime) {
            if (!_enabled)
                return;
            totalTime += deltaTime;
            if (Ticked != null)
                Ticked(deltaTime);
            // Disabled before Elapsed, so handlers see it stopped; with autoReset, Reset then
            // zeroes totalTime and re-enables it, raising EnabledChanged again.
            if (remaining <= 0.0f) {
                enabled = false;
                if (Elapsed != null)
                    Elapsed();
                if (autoReset)
                    Reset(true);
            }
        }
        #endregion
        #region ITimer implementation
        public void Reset(bool enabled = true) {
            totalTime = 0.0f;
            this.enabled = enabled;
        }
        #endregion
    }
}
