/*
 * Forwards 2D trigger enter and exit events to optional callbacks, passing the other collider's
 * GameObject. A Rigidbody2D and a Collider2D are required on this object.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers
{
    [RequireComponent(typeof(Rigidbody2D))]
    [RequireComponent(typeof(Collider2D))]
    public class TriggerHandler : MonoBehaviour
    {
        /// <summary>
        /// Single delegate fields: assigning with = replaces any earlier subscriber, while +=
        /// chains them.
        /// </summary>
        public System.Action<GameObject> onTriggerEnter;
        public System.Action<GameObject> onTriggerExit;

        private void OnTriggerEnter2D(Collider2D other)
        {
            // With no subscriber the event is ignored, not raised.
            if (onTriggerEnter != null)
            {
                onTriggerEnter(other.gameObject);
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (onTriggerExit != null)
            {
                onTriggerExit(other.gameObject);
            }
        }
    }
}
