/*
 * Sets a sibling ReferenceTag's Tag to the stored tag only while the Button is interactable and a
 * parent named ParentName is found; otherwise the tag is empty. The check reruns every frame and
 * on every change to Tag or ParentName, and disabling the component clears the tag.
 */
using UnityEngine.UI;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(ReferenceTag))]
    [RequireComponent(typeof(Button))]
    public class ButtonReferenceTagger: MonoBehaviour
    {
        private Button button;
        private ReferenceTag referenceTag;
        private string refTag;
        private string parentName;

        /// <summary>
        /// Components are looked up on first use and cached; RequireComponent ensures that both
        /// exist.
        /// </summary>
        private Button Button
        {
            get
            {
                if (button == null) { button = GetComponent<Button>(); }
                return button;
            }
        }

        private ReferenceTag ReferenceTag
        {
            get
            {
                if (referenceTag == null) { referenceTag = GetComponent<ReferenceTag>(); }
                return referenceTag;
            }
        }

        public string Tag
        {
            get { return refTag; }
            set
            {
                refTag = value;
                UpdateButtonRefTag();
            }
        }

        public string ParentName
        {
            get { return parentName; }
            set
            {
                parentName = value;
                UpdateButtonRefTag();
            }
        }

        private bool ParentCheck
        {
            get { return transform.FindParent(ParentName) != null; }
        }

        private void UpdateButtonRefTag()
        {
            // A non-interactable button, or a missing parent, yields an empty tag even when Tag is
            // set.
            ReferenceTag.Tag = (Button.interactable && ParentCheck) ? Tag : string.Empty;
        }

        private void Update()
        {
            UpdateButtonRefTag();
        }

        private void OnDisable()
        {
            ReferenceTag.Tag = string.Empty;
        }
    }
}
