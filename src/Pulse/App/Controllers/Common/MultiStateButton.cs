/*
 * Shows OnObject while the serialized toggle is on and OffObject while it is off. Awake applies
 * the initial state, also in the editor. OnValueChanged has to be called on every later toggle
 * change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(Toggle))]
    [ExecuteInEditMode]
    public class MultiStateButton : MonoBehaviour
    {
        [SerializeField]
        private Toggle forfeitToggle;

        [SerializeField]
        private GameObject OnObject;

        [SerializeField]
        private GameObject OffObject;


        void Awake()
        {
            OnValueChanged();
        }

        public void OnValueChanged()
        {
            OnObject.SetActive(forfeitToggle.isOn);
            OffObject.SetActive(!forfeitToggle.isOn);
        }
    }
}
