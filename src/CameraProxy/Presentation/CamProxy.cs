/*
 * Base component that exposes a camera; RefreshCamera does nothing by default.
 */
using UnityEngine;

namespace BridaFen.CameraProxy.Presentation
{
    public abstract class CamProxy : MonoBehaviour
    {
        public abstract Camera Camera { get; }

        public virtual void RefreshCamera() { }
    }

}
