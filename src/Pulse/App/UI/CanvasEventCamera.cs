/*
 * On Awake, finds a GameObject tagged cameraTag and, if it has a Camera, sets that camera as the
 * required Canvas's worldCamera.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.UI
{
    /// <summary>
    /// For all Canvas, can be attached to the prefabs
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class CanvasEventCamera : MonoBehaviour
    {
        public string cameraTag = string.Empty;

        Canvas myCanvas;

        void Awake()
        {
            myCanvas = GetComponent<Canvas>();
            SetupEventCamera();
        }

        void SetupEventCamera()
        {
            Camera eventCamera = null;
            GameObject foundCameraGO = GameObject.FindGameObjectWithTag(cameraTag);
            if (foundCameraGO != null)
            {
                eventCamera = foundCameraGO.GetComponent<Camera>();
                // If no tagged object or no Camera is found, the canvas keeps whatever worldCamera
                // it already had.
                if (eventCamera != null)
                {
                    myCanvas.worldCamera = eventCamera;
                }
            }
        }
    }
}
