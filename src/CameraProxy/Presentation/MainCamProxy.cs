/*
 * Looks up Camera.main on every read and never caches the result.
 */
using UnityEngine;

namespace BridaFen.CameraProxy.Presentation
{
    public class MainCamProxy : CamProxy
    {
        public override Camera Camera { get { return Camera.main; } }
    }
}
