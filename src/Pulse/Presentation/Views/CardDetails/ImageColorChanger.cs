/*
 * Base for views that tint every image in one serialized array, either at once or through a
 * DOTween colour tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class ImageColorChanger : PrefabWithTransform
    {
        [SerializeField] protected Image[] images;

        /// <summary>
        /// Sets each image's colour in the same frame, with no tween. A call such as UpdateColor(c)
        /// resolves to this overload.
        /// </summary>
        protected void UpdateColor(Color color, bool animate = false)
        {
            int size = images.Length;
            for (int i = 0; i < size; i++)
            {
                images[i].color = color;
            }
        }

        /// <summary>
        /// A float second argument selects this overload. For example UpdateColor(c, 0.5f) starts
        /// one DOColor tween per image, each lasting half a second.
        /// </summary>
        protected void UpdateColor(Color color, float animationDuration)
        {
            int size = images.Length;
            for (int i = 0; i < size; i++)
            {
                images[i].DOColor(color, animationDuration);
            }
        }
    }
}
