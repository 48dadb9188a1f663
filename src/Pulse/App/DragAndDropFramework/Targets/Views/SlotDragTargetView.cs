/*
 * Component with no members, so it adds no behaviour to its object.
 */
using UnityEngine;

namespace BridaFen.Pulse.App.DragAndDropFramework.Targets.Views
{
    public class SlotDragTargetView : MonoBehaviour
    {
        
    }
}
