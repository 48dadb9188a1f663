/*
 * Sets this RectTransform's width to the widest listed emitter plus a margin on each side, and
 * re-runs whenever any emitter reports a size change.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class ParametricSizeFitter : MonoBehaviour
    {
        [SerializeField]
        private List<RectTransformResizeEventEmitter> components;

        [SerializeField]
        private float margin;

        private RectTransform rectTransform;

        private void Awake()
        {
            rectTransform = GetComponent<RectTransform>();
            for (var i = 0; i < components.Count; i++)
            {
                // Plain assignment replaces any handler already on the emitter, so each emitter
                // drives only one fitter.
                components[i].SizeChangedEvent = Resize;
            }
        }

        private void Resize()
        {
            // With both anchors at the centre, sizeDelta equals the rectangle's actual size.
            rectTransform.anchorMin = Vector2.one / 2;
            rectTransform.anchorMax = Vector2.one / 2;
            var width = MaxWidth;
            // The height is kept; a widest width of 200 with margin 10 gives 220.
            rectTransform.sizeDelta = new Vector2(width + 2 * margin, rectTransform.rect.height);
        }

        private float MaxWidth
        {
            get
            {
                // Starting at zero means an empty list gives a width of just twice the margin.
                var maxWidth = 0f;
                for (var i = 0; i < components.Count; i++)
                {
                    if (components[i].Width > maxWidth)
                    {
                        maxWidth = components[i].Width;
                    }
                }
                return maxWidth;
            }
        }
    }
}
