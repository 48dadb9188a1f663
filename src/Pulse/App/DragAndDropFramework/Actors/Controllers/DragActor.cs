/*
 * Base component for draggable UI elements, wired to Unity's pointer and drag events. It exposes
 * the manager, home parent, enclosing scroll and overlap rect that DragGeneralController reads
 * when moving and dropping it.
 */
using BridaFen.Pulse.App.DragAndDropFramework.GeneralController;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.DragAndDropFramework.Actors.Controllers
{
    public abstract class DragActor : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerUpHandler, IPointerDownHandler
    {
        public virtual DragGeneralController CurrentDragManager { get; protected set; }
        /// <summary>
        /// Parent that the manager restores the actor to on release or cancel.
        /// </summary>
        public virtual RectTransform OriginalParent { get; protected set; }
        public virtual ScrollRect ParentScroll { get; protected set; }
        public virtual RectTransform HoveringSurface { get; protected set; }

        public abstract void OnBeginDrag(PointerEventData eventData);
        public abstract void OnEndDrag(PointerEventData eventData);
        public abstract void OnDrag(PointerEventData eventData);
        public abstract void OnPointerUp(PointerEventData eventData);
        public abstract void OnPointerDown(PointerEventData eventData);
        /// <summary>
        /// Called by the manager when a drag is cancelled.
        /// </summary>
        public abstract void ResetDragActor();
    }
}
