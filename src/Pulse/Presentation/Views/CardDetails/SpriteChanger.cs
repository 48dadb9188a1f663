/*
 * Applies one sprite name from a shared sprite collection to every listed selector.
 */
using BridaFen.UI.Presentation;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.Presentation.Views.CardDetails
{
    public class SpriteChanger : MonoBehaviour
    {
        [SerializeField, Header("Sprite Selectors references")] public SpriteSelector[] spriteSelectors = default;
        [SerializeField, Header("Sprite Collection reference")] public SpriteCollection spriteCollection = default;

        /// <summary>
        /// All selectors receive the same name, so several images switch together.
        /// </summary>
        public void UpdateView(string spriteName)
        {
            int size = spriteSelectors.Length;

            for (int i = 0; i < size; i++)
            {
                var spriteSelector = spriteSelectors[i];
                spriteSelector.SetSprite(spriteCollection, spriteName);
            }
        }
    }
}
