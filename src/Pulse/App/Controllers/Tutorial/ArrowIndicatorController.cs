/*
 * Places a tutorial arrow over an anchor transform that may be rendered by a different camera than
 * the arrow. Every frame it converts the anchor's center from the anchor camera's world space to
 * screen space, then into the arrow camera's world space. It then positions and rotates the arrow
 * there. The arrow visual is hidden while there is no anchor or either camera is missing. Both
 * cameras are looked up lazily and cached.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Tutorial
{
    public class ArrowIndicatorController : MonoBehaviour
    {
        [SerializeField]
        Animator arrowAnimator;

        [SerializeField]
        RectTransform arrowPositioner;

        [SerializeField]
        RectTransform arrowRotator;

        [SerializeField]
        GameObject ArrowVisual;

        [SerializeField]
        Transform anchor;

        /// <summary>
        /// Z rotation in degrees applied to arrowRotator. For example, 90 turns the arrow a quarter
        /// turn counter-clockwise.
        /// </summary>
        [SerializeField]
        float arrowAngle;

        Camera arrowCam;
        /// <summary>
        /// The camera is cached once found. A null result leads to another lookup on the next
        /// access.
        /// </summary>
        Camera ArrowCam {
            get {
                if (arrowCam == null) {
                    arrowCam = gameObject.FindMyCamera(false, true, true);
                }

                return arrowCam;
            }
        }

        Camera anchorCam;
        Camera AnchorCam {
            get {
                if (anchorCam == null) {
                    anchorCam = anchor.FindMyCamera(true, true, true);
                }

                return anchorCam;
            }
        }

        /// <summary>
        /// Stores the new anchor and angle, then lays out the arrow at once instead of waiting for
        /// the next Update.
        /// </summary>
        public void Configure(Transform anchor, float angle)
        {
            this.anchor = anchor;
            arrowAngle = angle;

            ConfigureInternal();
        }

        void ConfigureInternal()
        {
            if (anchor == null) {
                ArrowVisual.SetActive(false);
                return;
            }

            if (ArrowCam == null || AnchorCam == null) {
                ArrowVisual.SetActive(false);
                return;
            }

            Vector3 anchorMidPoint = anchor.position;
            // For UI anchors, the rect's center is used rather than the pivot, so an arrow
            // pointing at a button with a corner pivot still targets its middle.
            RectTransform anchorRT = anchor as RectTransform;
            if (anchorRT != null) {
                Vector2 anchorRTMidPoint = anchorRT.rect.center;
                Vector3 localToWorldSpace = anchorRT.TransformPoint(anchorRTMidPoint);

                anchorMidPoint = localToWorldSpace;
            }

            // The screen-space conversion bridges the two cameras. The anchor camera projects to
            // pixels and the arrow camera unprojects those pixels, keeping the depth value from
            // the first projection.
            Vector3 anchorPositionInScreenSpace = AnchorCam.WorldToScreenPoint(anchorMidPoint);
            Vector3 anchorPositionInArrowCamSpace = ArrowCam.ScreenToWorldPoint(anchorPositionInScreenSpace);

            arrowPositioner.position = anchorPositionInArrowCamSpace;
            arrowRotator.eulerAngles = new Vector3(0f, 0f, arrowAngle);

            ArrowVisual.SetActive(true);
        }

        void Awake()
        {
            // Unscaled time keeps the arrow animation playing while Time.timeScale is 0.
            arrowAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
        }

        void Update()
        {
            // The layout is recomputed every frame so the arrow follows an anchor that moves or
            // scrolls.
            ConfigureInternal();
        }
    }
}
