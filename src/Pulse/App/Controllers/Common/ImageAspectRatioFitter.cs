/*
 * Keeps an AspectRatioFitter matched to the sprite of the Image on the same object. Awake applies
 * the current sprite's ratio and subscribes to the Image's dirty-material callback, which
 * reapplies the ratio whenever the Image changes. OnDestroy unsubscribes. A missing sprite leaves
 * the fitter's mode and ratio as they were.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.App.Controllers.Common
{
    [RequireComponent(typeof(Image))]
    public class ImageAspectRatioFitter : AspectRatioFitter
    {
        private Image image;

        protected override void Awake()
        {
            base.Awake();

            image = GetComponent<Image>();
            UseSpriteAspect(image.sprite);
            image.RegisterDirtyMaterialCallback(OnImageChanged);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            image.UnregisterDirtyMaterialCallback(OnImageChanged);
        }

        private void OnImageChanged()
        {
            UseSpriteAspect(image.sprite);
        }

        private void UseSpriteAspect(Sprite sprite)
        {
            if (sprite == null)
            {
                return;
            }

            // The longer side is the one driven: a 100x200 sprite gives WidthControlsHeight with
            // ratio 0.5, and a 200x100 sprite gives HeightControlsWidth with ratio 2.
            if (sprite.rect.height >= sprite.rect.width)
            {
                aspectMode = AspectMode.WidthControlsHeight;
                aspectRatio = sprite.rect.width / sprite.rect.height;
            }
            else
            {
                aspectMode = AspectMode.HeightControlsWidth;
                aspectRatio = sprite.rect.width / sprite.rect.height;
            }

            // SetDirty makes the fitter run its layout again with the new mode and ratio.
            SetDirty();
        }
    }
}
