/*
 * Each frame, in edit mode too, turns this object to face a target; with freezeY it takes
 * everything from LookAt except the yaw, which it keeps from before.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    [ExecuteInEditMode]
    public class LookAtTransform : MonoBehaviour
    {
        public Transform lookAtTransform;
        public bool freezeY = false;

        void Update()
        {
            if (lookAtTransform == null)
            {
                return;
            }
            // Kept so its yaw can be restored after LookAt overwrites the rotation.
            Quaternion originalRotation = transform.rotation;
            transform.LookAt(lookAtTransform);
            if (freezeY)
            {
                Vector3 rotation = transform.rotation.eulerAngles;
                rotation.y = originalRotation.eulerAngles.y;
                // Reuses originalRotation as the container for the merged angles.
                originalRotation.eulerAngles = rotation;
                transform.rotation = originalRotation;
            }
        }
    }
}
