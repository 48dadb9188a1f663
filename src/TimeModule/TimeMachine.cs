using System;
using System.Collections.Generic;

namespace BridaFen.TimeModule {
    /// <summary>
    /// Time machine. It is a simple time manager based on discrete updates.
    /// Implementation notes.
    /// Right now the Tick method iterates all the tickables which are
    /// not null. It also removes all the dead references, which slightly
    /// increases the complexity of the implementation, but assures
    /// tidyness and prevents memory leaks.
    /// </summary>
    public class TimeMachine:ITimeMachine
    {
        /// <summary>
        /// Tickables of the time machine. They are stored as an array of
        /// the WeakReference as machine does not operate the tickables,
        /// just passes the update calls.
        /// </summary>
        readonly LinkedList<WeakReference> _tickables;
        /// <summary>
        /// Time provider, which used out time machine with the appropriate time
        /// scale.
        /// </summary>
        readonly ITimeProvider _timeProvider;
        /// <summary>
        /// Last tick is the time of the last tick call, used in order to
        /// determine the delta time for every non-self update of the machine
        /// </summary>
        float _lastTick;
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeMachine"/> class.
        /// </summary>
        /// <param name="timeProvider">Time provider, the second time source
        /// which is used to tick the tickables with the predefined delta time.</param>
        /// <param name="timeScale">Time scale of the machine. It defines the
        /// speed at which the machine works and time passes for the tickables.</param>
        public TimeMachine(ITimeProvider timeProvider, float timeScale = 1.0f) {
            _tickables = new LinkedList<WeakReference>();
            _timeProvider = timeProvider;
            TimeScale = timeScale;
            // Starting from the provider's current time makes the first Tick's delta the time
            // since construction, not since zero.
            _lastTick = _timeProvider.Time;
        }
        #region implemented abstract members of TimeMachine
        public float TimeScale { get; set; }
        public void Register(ITickable tickable) {
            // Only a weak reference is kept, so the caller must hold the tickable itself or it
            // stops being ticked once collected.
            _tickables.AddLast(new WeakReference(tickable));
        }
        public void Tick() {
            var time = _timeProvider.Time;
            // Elapsed time is scaled: 0.5 s elapsed at TimeScale 2 gives a delta of 1.0, and scale
            // 0 freezes every tickable.
            var delta = (time - _lastTick) * TimeScale;
            _lastTick = time;
            var prev = _tickables.First;
            LinkedListNode<WeakReference> next;
            while (prev != null) {
                // Next is read before any removal, because a node taken out of the list no longer
                // links to its neighbours.
                next = prev.Next;
                var reference = prev.Value;
                if (reference.IsAlive) {
                    var tickable = (ITickable)reference.Target;
                    // Disabled tickables stay registered but get no delta, so time passing while
                    // they are disabled is never made up.
                    if (tickable.enabled)
                        tickable.Tick(delta);
                } else {
                    // Collected entries are dropped during the walk, so dead references never
                    // outlive the next Tick.
                    _tickables.Remove(prev);
                }
                prev = next;
            }
        }
        #endregion
    }
}
