/*
 * Extends the sprite view so Init records each renderer's current sprite before replacing it, and
 * Clear puts those sprites back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class DynamicSpriteViewWithDefault : DynamicSpriteView
    {
        [SerializeField]
        protected List<Sprite> defaultSpritesForRenderers;

        [SerializeField]
        protected List<Sprite> defaultSpritesForImages;

        public override void Init(Sprite dynamicSprite)
        {
            // The lists are rebuilt on every Init, so a second Init before Clear records the first
            // call's sprite as the one to restore.
            defaultSpritesForImages = new List<Sprite>();
            defaultSpritesForRenderers = new List<Sprite>();
            for(int i = 0, size = spriteRenderer.Length; i < size; i++)
            {
                // Adds a null placeholder for missing renderers so list positions stay aligned
                // with array positions.
                defaultSpritesForRenderers.Add(spriteRenderer[i] ? spriteRenderer[i].sprite : null);
                if (spriteRenderer[i])
                {
                    spriteRenderer[i].sprite = dynamicSprite;
                }
            }
            for (int i = 0, size = imageRenderer.Length; i < size; i++)
            {
                defaultSpritesForImages.Add(imageRenderer[i] ? imageRenderer[i].sprite : null);
                if (imageRenderer[i])
                {
                    imageRenderer[i].sprite = dynamicSprite;
                }
            }
        }

        /// <summary>
        /// The restore assumes the list index matches the renderer index. Init records one entry per
        /// renderer, null or not, and null renderers are skipped here.
        /// </summary>
        public void Clear()
        {
            // Clear indexes the renderer arrays by the recorded counts, so the arrays must not be
            // replaced with shorter ones between Init and Clear.
            for (int i = 0; i < defaultSpritesForRenderers.Count; i++)
            {
                if (spriteRenderer[i])
                    spriteRenderer[i].sprite = defaultSpritesForRenderers[i];
            }
            for (int i = 0; i < defaultSpritesForImages.Count; i++)
            {
                if (imageRenderer[i])
                    imageRenderer[i].sprite = defaultSpritesForImages[i];
            }
            // Emptying the lists makes a second Clear do nothing.
            defaultSpritesForRenderers.Clear();
            defaultSpritesForImages.Clear();
        }
    }
}
