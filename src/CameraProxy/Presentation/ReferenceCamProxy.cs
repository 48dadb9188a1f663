/*
 * Returns the assigned reference camera; when none is set, it returns Camera.main if defaultToMain
 * is checked, otherwise null.
 */
using UnityEngine;

namespace BridaFen.CameraProxy.Presentation
{
    public class ReferenceCamProxy : CamProxy
    {
        [SerializeField]
        bool defaultToMain;

        [SerializeField]
        Camera referenceCamera;

        public override Camera Camera
        {
            get { return referenceCamera ?? (defaultToMain ? Camera.main : null); }
        }
    }
}
