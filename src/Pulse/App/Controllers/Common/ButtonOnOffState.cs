/*
 * Swaps which of two Button components is enabled: setting On to true enables onState and disables
 * offState, and false does the reverse. Unassigned buttons are skipped, and ExecuteInEditMode lets
 * the component run in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [ExecuteInEditMode]
    public class ButtonOnOffState : MonoBehaviour
    {
        [SerializeField] Button onState;
        [SerializeField] Button offState;
        [SerializeField] bool on;

        public bool On
        {
            set
            {
                // Each branch disables the outgoing button before enabling the other.
                if (value)
                {
                    if (offState != null)
                    {
                        offState.enabled = false;
                    }
                    if (onState != null)
                    {
                        onState.enabled = true;
                    }
                }
                else
                {
                    if (onState != null)
                    {
                        onState.enabled = false;
                    }
                    if (offState != null)
                    {
                        offState.enabled = true;
                    }
                }
            }
        }
    }
}
