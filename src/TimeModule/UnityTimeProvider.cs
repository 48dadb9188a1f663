using UnityEngine;

namespace BridaFen.TimeModule {
    /// <summary>
    /// Unity time provider is extension of the Unity Monobehaviour used
    /// to adapt it to fit to the ITimeProvider interface.
    /// </summary>
    public class UnityTimeProvider:MonoBehaviour, ITimeProvider
    {
        #region implemented abstract members of ITimeProvider
        /// <summary>
        /// Unity's scaled game time, so Unity's own timeScale and pauses also slow or stop ticked
        /// timers.
        /// </summary>
        public float Time {
            get { return UnityEngine.Time.time; }
        }
        #endregion
    }
}
