/*
 * Keeps this object's local position at the canvas point where anchorTransform appears through
 * referenceCamera. The position is recomputed in Awake, in OnEnable, every Update including in
 * edit mode, and at once whenever one of the three properties is set, so a new reference takes
 * effect without waiting a frame.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    [ExecuteInEditMode]
    public class ScreenSpaceWorldPositionClamp : MonoBehaviour
    {
        [SerializeField]
        private Camera referenceCamera;

        [SerializeField]
        private Transform anchorTransform;

        [SerializeField]
        private Canvas referenceCanvas;

        public Camera ReferenceCamera
        {
            get
            {
                return referenceCamera;
            }
            set
            {
                referenceCamera = value;
                Anchor();
            }
        }

        public Transform AnchorTransform
        {
            get
            {
                return anchorTransform;
            }
            set
            {
                anchorTransform = value;
                Anchor();
            }
        }

        public Canvas ReferenceCanvas
        {
            get
            {
                return referenceCanvas;
            }
            set
            {
                referenceCanvas = value;
                Anchor();
            }
        }

        private void Awake()
        {
            Anchor();
        }

        private void OnEnable()
        {
            Anchor();
        }

        private void Update()
        {
            Anchor();
        }

        public void Anchor()
        {
            // If any of the three references is missing, the position is left unchanged.
            if (referenceCamera == null || anchorTransform == null || referenceCanvas == null)
            {
                return;
            }

            // WorldToCanvas takes the anchor's world position and the camera; its result is
            // written straight to localPosition.
            var canvasPosition = referenceCanvas.WorldToCanvas(anchorTransform.position, referenceCamera);
            transform.localPosition = canvasPosition;
        }
    }
}
