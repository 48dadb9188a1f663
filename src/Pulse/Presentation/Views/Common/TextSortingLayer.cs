/*
 * Applies a sorting layer name and order to this GameObject's MeshRenderer once, in Awake.
 */
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class TextSortingLayer : MonoBehaviour
    {
        public int SortingOrder;
        public string SortingLayerName = "Default";

        private void Awake()
        {
            // Values changed after Awake are not applied.
            gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
            gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
        }
    }
}
