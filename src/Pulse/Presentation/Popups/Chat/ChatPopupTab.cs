/*
 * One tab of the chat popup. Showing it activates its elements, makes its button non-interactable
 * so the shown tab cannot be pressed again, and reports the new state through onDisplayChanged.
 */
using BridaFen.Chat.Presentation.Popup;
using BridaFen.MVP.Common;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Popups.Chat
{
    public class ChatPopupTab : MonoBehaviour
    {

        [System.Serializable]
        public class DisplayChangedEvent : UnityEvent<bool> { }

        [SerializeField]
        private ChatPopupTabType tab;

        [SerializeField]
        private Button button;

        [SerializeField]
        private GameObject[] elements;

        [SerializeField]
        private DisplayChangedEvent onDisplayChanged;

        public ChatPopupTabType Tab { get { return tab; } }

        public void UpdateContents(bool active)
        {
            button.interactable = !active;

            foreach (var e in elements)
            {
                e.SetActive(active);
            }

            // Raised on every call, even when the state has not changed.
            onDisplayChanged.Invoke(active);
        }

    }
}
