/*
 * Puts one sprite on whichever of a SpriteRenderer or a UI Image is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class RarityFrameView : MonoBehaviour
    {
        [SerializeField] private SpriteRenderer spriteRenderer = default;
        [SerializeField] private Image imageRenderer = default;

        public void Init(Sprite affinitySprite)
        {
            // Unity's implicit bool check treats an unassigned or destroyed component as false, so
            // either renderer may be missing.
            if (spriteRenderer)
            {
                spriteRenderer.sprite = affinitySprite;
            }
            if (imageRenderer)
            {
                imageRenderer.sprite = affinitySprite;
            }
        }
    }
}
