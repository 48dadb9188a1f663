using BridaFen.Pulse.App.Controllers.Common.Cells;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public abstract class BaseHandleChildChange : MonoBehaviour
    {
        protected bool hasActedOnNewChild;
        protected int childCount;

        protected abstract void ActOnNewChildren();

        /// <summary>
        /// Calls ActOnNewChildren once per change in child count, then waits one frame
        /// before it reacts again.
        /// </summary>
        protected virtual void Update()
        {
            if (hasActedOnNewChild)
            {
                hasActedOnNewChild = false;
            }
            else if (!hasActedOnNewChild && childCount != transform.childCount)
            {
                childCount = transform.childCount;
                ActOnNewChildren();
                hasActedOnNewChild = true;
            }
        }
    }
}
