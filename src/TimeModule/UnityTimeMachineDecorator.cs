using UnityEngine;

namespace BridaFen.TimeModule {
    /// <summary>
    /// Unity time machine decorator decorates the usesd Machine (TimeMachine)
    /// with the unity time module. It is used to tick the timers in the app.
    /// </summary>
    [RequireComponent(typeof(UnityTimeProvider))]
    public class UnityTimeMachineDecorator:MonoBehaviour, ITimeMachine {
        /// <summary>
        /// Decorated time machine instance which is serves as the 
        /// back-end for all of the unity-time machine interaction.
        /// </summary>
        TimeMachine _decorated;
        /// <summary>
        /// Time provider, which allows for time machine to work on the
        /// time data coming from the Unity.
        /// </summary>
        [SerializeField]
        UnityTimeProvider _timeProvider;
        /// <summary>
        /// Awake override. It adds the unity time provider in case it is not
        /// yet on it, or uses the existing one anyway.
        /// </summary>
        void Awake() {
            // Prefers a provider on this object, then one on a child, and adds one only when
            // neither exists.
            _timeProvider = gameObject.GetComponent<UnityTimeProvider>() ??
                gameObject.GetComponentInChildren<UnityTimeProvider>() ??
                gameObject.AddComponent<UnityTimeProvider>();
            // The inner machine starts at scale 1; TimeScale and Register need Awake to have run
            // first.
            _decorated = new TimeMachine(_timeProvider);
        }
        #region ITimeMachine implementation
        public float TimeScale {
            get { return _decorated.TimeScale; }
            set { _decorated.TimeScale = value; }
        }
        public void Register(ITickable tickable) {
            _decorated.Register(tickable);
        }
        /// <summary>
        /// Ticks once per frame, so timers advance and elapse only at frame granularity.
        /// </summary>
        void Update() {
            _decorated.Tick();
        }
        #endregion
    }
}
