using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    /// <summary>
    /// Attach this script to any object with a Renderer to keep track of cameras that render it.
    /// </summary>
    [RequireComponent(typeof(Renderer))]
    public class RenderedByCameraReference : MonoBehaviour
    {
        /// <summary>
        /// Cameras in the order they first rendered the object; entries are never removed.
        /// </summary>
        List<Camera> renderedByCameras = new List<Camera>();

        /// <summary>
        /// Gets a list of all the cameras that render the object that this component was added to.
        /// </summary>
        public List<Camera> RenderedByCameras { get { return renderedByCameras; } }

		/// <summary>
		/// Gets the first camera that renders the object that this component was added to.  This is the first camera that rendered
		/// the object in the session that if this game object was active in.
		/// </summary>
		public Camera FirstCam
		{
			get 
            {
                // Null until some camera has rendered the object.
                return RenderedByCameras.Count < 1 ? null : RenderedByCameras[0]; 
			}
        }

        /// <summary>
        /// Unity calls this for each camera that renders the object while it is visible, so the
        /// list grows only for visible cameras.
        /// </summary>
        private void OnWillRenderObject()
        {
            if(!renderedByCameras.Contains(Camera.current))
            {
                renderedByCameras.Add(Camera.current);
            }
        }

        /// <summary>
        /// Makes sure that an object has a Render by the Camera camera reference component, and returns it.
        /// </summary>
        /// <param name="obj">The game object to check and add the reference to.</param>
        /// <returns>The Rendered by Camera Reference component of the object.</returns>
        public static RenderedByCameraReference GetOrAddRenderedByCameraReference(GameObject obj)
        {
            if (obj == null)
                return null;
            // Includes inactive children, and the component goes on the first renderer found, not
            // necessarily on obj.
            var renderer = obj.GetComponentInChildren<Renderer>(true);
            if (renderer == null)
                return null;
            // Getting before adding keeps a renderer to one component.
            return renderer.gameObject.GetOrAddComponent<RenderedByCameraReference>();
        }
    }
}
