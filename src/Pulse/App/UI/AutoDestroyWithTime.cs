/*
 * Waits timeToDestroy seconds after Start, then deactivates or destroys objectToDestroy, or this
 * GameObject when none is assigned. If destroyWhenDisabled is set, it does the same as soon as it
 * is disabled.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    /// <summary>
    /// Destroy a GameObject after a specified time
    /// </summary>
    public class AutoDestroyWithTime : MonoBehaviour
    {
        [Range(0f, 5f)]
        public float timeToDestroy;
        public bool onlyDeactivate;
        public bool destroyWhenDisabled;

        [SerializeField]
        GameObject objectToDestroy = default;
        bool initialized;

        public IEnumerator Start ()
        {
            // This is set before the wait, so a disable during the countdown triggers the action,
            // but a disable before Start has run does nothing.
            initialized = true;
            yield return new WaitForSeconds(timeToDestroy);
            DestroyObject();
        }

        void OnDisable ()
        {
            if(destroyWhenDisabled && initialized)
            {
                DestroyObject();
            }
        }

        void DestroyObject()
        {
            GameObject target = objectToDestroy != null ? objectToDestroy : gameObject;
            if (onlyDeactivate)
            {
                target.SetActive(false);
            }
            else
            {
                Destroy(target);
            }
        }
    }
}
