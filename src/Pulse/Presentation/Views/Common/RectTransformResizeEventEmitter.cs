/*
 * Caches its RectTransform's width and calls SizeChangedEvent whenever Unity reports a dimension
 * change.
 */
using System;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class RectTransformResizeEventEmitter : MonoBehaviour
    {
        /// <summary>
        /// A single delegate field; assigning to it replaces any earlier listener.
        /// </summary>
        public Action SizeChangedEvent;
        private RectTransform rectTransform;

        public float Width { get; private set; }

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            Width = rectTransform.rect.width;
        }

        private void OnRectTransformDimensionsChange()
        {
            // Skips notifications that arrive before Awake has cached the RectTransform.
            if (rectTransform != null)
            {
                Width = rectTransform.rect.width;
                if (SizeChangedEvent != null)
                {
                    SizeChangedEvent();
                }
            }
        }
    }
}
