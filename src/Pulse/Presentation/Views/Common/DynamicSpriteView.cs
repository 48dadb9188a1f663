/*
 * Pushes one sprite or one color to every listed SpriteRenderer and UI Image, skipping entries
 * that are empty or destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.Common
{
    public class DynamicSpriteView : MonoBehaviour
    {
        /// <summary>
        /// Public and serialized, so the subclass and other code can read and replace these arrays.
        /// </summary>
        [SerializeField]
        public SpriteRenderer[] spriteRenderer;

        [SerializeField]
        public Image[] imageRenderer;

        public virtual void Init(Sprite dynamicSprite)
        {
            for(int i = 0, size = spriteRenderer.Length; i < size; i++)
            {
                if(spriteRenderer[i])
                {
                    spriteRenderer[i].sprite = dynamicSprite;
                }
            }
            for(int i = 0, size = imageRenderer.Length; i < size; i++)
            {
                if(imageRenderer[i])
                {
                    imageRenderer[i].sprite = dynamicSprite;
                }
            }
        }

        public void SetColor(Color newColor)
        {
            for (int i = 0, size = spriteRenderer.Length; i < size; i++)
            {
                if (spriteRenderer[i])
                {
                    spriteRenderer[i].color = newColor;
                }
            }
            for (int i = 0, size = imageRenderer.Length; i < size; i++)
            {
                if (imageRenderer[i])
                {
                    imageRenderer[i].color = newColor;
                }
            }
        }

        /// <summary>
        /// Replaces both arrays with the renderers on this GameObject and drops any assigned in the
        /// inspector; later Init and SetColor calls act only on these.
        /// </summary>
        public void UseRenderersOnSelf()
        {
            spriteRenderer = GetComponents<SpriteRenderer>();
            imageRenderer = GetComponents<Image>();
        }
    }
}
