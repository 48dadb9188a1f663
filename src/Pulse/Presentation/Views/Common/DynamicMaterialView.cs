/*
 * Assigns the material passed to Init to the one serialized MeshRenderer.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class DynamicMaterialView : MonoBehaviour
    {
        [SerializeField]
        private MeshRenderer mesh;

        public virtual void Init(Material dynamicMaterial)
        {
            mesh.material = dynamicMaterial;
        }
    }
}
