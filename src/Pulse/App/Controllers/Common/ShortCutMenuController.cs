/*
 * Shows the container only while at least one listed object is itself active. The check repeats
 * every refreshTime seconds, one by default, from a coroutine that starts on enable and stops on
 * disable. Only activeSelf is read, so an object under an inactive parent still counts as active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Component will activate the menu only if at least one child is active
namespace BridaFen.Pulse.App.Controllers.Common {
    public class ShortCutMenuController : MonoBehaviour {

        [SerializeField]
        GameObject container;

        [SerializeField]
        GameObject[] components;

        Coroutine updateCoroutine;

        [SerializeField]
        float refreshTime = 1f;

        bool HasActiveComponents {
            get {
                for (int i = 0; i < components.Length; i++) {
                    if (components[i].gameObject.activeSelf) {
                        return true;
                    }
                }
                return false;
            }
        }

        IEnumerator UpdateCoroutine() {
            while (true) {
                container.SetActive(HasActiveComponents);
                yield return new WaitForSeconds(refreshTime);
            }
        }

        public void OnDisable() {
            if (updateCoroutine != null) {
                // Stopped by name, matching how it was started; clearing the handle lets the next
                // OnEnable start it again.
                StopCoroutine("UpdateCoroutine");
                updateCoroutine = null;
            }
        }

        public void OnEnable() {
            if (updateCoroutine == null) {
                updateCoroutine = StartCoroutine("UpdateCoroutine");
            }
        }
    }
}
