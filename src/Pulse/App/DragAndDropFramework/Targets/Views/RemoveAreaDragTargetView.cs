/*
 * Toggles an optional feedback object and hides it on Awake. If no object is assigned,
 * ShowFeedback does nothing.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Views
{
    public class RemoveAreaDragTargetView : MonoBehaviour
    {
        [SerializeField]
        private GameObject feedbackGameObject;

        private void Awake()
        {
            ShowFeedback(false);
        }

        public void ShowFeedback(bool showFeedback)
        {
            if (feedbackGameObject != null)
            {
                feedbackGameObject.SetActive(showFeedback);
            }
        }
        
    }
}
