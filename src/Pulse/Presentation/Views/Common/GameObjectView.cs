/*
 * Shows and hides a root object; Awake falls back to this GameObject as the root and starts
 * hidden.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class GameObjectView : MonoBehaviour
    {
        [SerializeField]
        private GameObject viewRoot;

        public void Show()
        {
            viewRoot.SetActive(true);
        }

        public void Hide()
        {
            viewRoot.SetActive(false);
        }

        protected virtual void Awake()
        {
            if (viewRoot == null)
            {
                // When the root is this GameObject, hiding deactivates this component too, so Show
                // must be called from other code.
                viewRoot = gameObject;
            }
            Hide();
        }
    }
}
