/*
 * Deactivates its own GameObject timeToDisable seconds after each enable. Deactivation stops the
 * coroutine, so re-enabling restarts the timer.
 */
using System.Collections;
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    public class AutoDisableWithTime : MonoBehaviour
    {
        [Range(0f, 5f)]
        public float timeToDisable;

        public void OnEnable()
        {
            StartCoroutine(WaitForDisable());
        }

        public IEnumerator WaitForDisable()
        {
            yield return new WaitForSeconds(timeToDisable);
            gameObject.SetActive(false);
        }
    }
}
