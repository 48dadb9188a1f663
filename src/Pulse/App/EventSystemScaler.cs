/*
 * Sets the EventSystem's drag threshold from the screen density on Awake.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace BridaFen.Pulse.App
{
    /// <summary>
    /// Script to change EventSystem properties.
    /// </summary>
    [RequireComponent(typeof(EventSystem))]
    public class EventSystemScaler : MonoBehaviour
    {
        private EventSystem eventSystem;

        private void Awake()
        {
            eventSystem = gameObject.GetComponent<EventSystem>();
            // A tenth of the DPI, rounded: 326 dpi gives 33 pixels. When Screen.dpi is unknown it
            // reports 0, which gives a threshold of 0.
            var dragThreshold = Mathf.RoundToInt(0.1f * Screen.dpi);
            eventSystem.pixelDragThreshold = dragThreshold;
        }
    }
}
