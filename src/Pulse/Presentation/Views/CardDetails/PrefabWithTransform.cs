/*
 * Exposes the component's own Transform through a method for subclasses.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class PrefabWithTransform : MonoBehaviour
    {
        public Transform GetTransform()
        {
            return transform;
        }
    }
}
