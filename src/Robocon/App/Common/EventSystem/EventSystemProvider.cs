using BridaFen.Common.Singleton;
using UnityEngine;

namespace BridaFen.Robocon.App.Common.EventSystem
{
    /// <summary>
    /// In addition of UnityEngine.EventSystem, providing EventSystem that can access in every scene.
    /// </summary>
    public class EventSystemProvider : MonoBehaviour
    {
        /// <summary>
        /// Ensures the EventSystem singleton exists in any scene that has this provider.
        /// </summary>
        private void Awake()
        {
            EventSystemController.Instantiate();
        }

        private void Start()
        {
            // Removes only this component once its job in Awake is done.
            Destroy(this);
        }
    }
}
