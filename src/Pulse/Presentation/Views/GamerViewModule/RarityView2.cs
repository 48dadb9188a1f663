/*
 * Draws rarity as a strip of repeated icons. The strip's width is a multiple of one icon's width,
 * and its sprite is picked by the count as a string. A "normal" layer shows the current rarity,
 * and an optional "empty" layer behind it shows rarity plus the remaining evolutions. The width of
 * one icon is taken once from the normal layer's starting width divided by seven, so that layer
 * must start sized for the full seven icons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using BridaFen.Pulse.Presentation.Views.CardDetails;
using BridaFen.Pulse.Domain.GamerModule;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class RarityView2 : MonoBehaviour
    {
        private const int MAX_RARITY = 7;
        private const int MIN_RARITY = 1;

        [SerializeField] private SpriteChanger normalIconChanger = default;
        [SerializeField] private SpriteChanger emptyIconChanger = default;

        /// <summary>
        /// Stays null until first read, and keeps that first value from then on.
        /// </summary>
        private Vector2? iconSize = null;
        private RectTransform normalIconTransform = default;
        private RectTransform emptyIconTransform = default;

        private RectTransform NormalIconTransform
        {
            get
            {
                if (normalIconTransform == null)
                {
                    normalIconTransform = normalIconChanger.GetComponent<RectTransform>();
                }
                return normalIconTransform;
            }
        }

        private RectTransform EmptyIconTransform
        {
            get
            {
                // The empty layer is optional. With no changer, this returns null and SetSprite
                // skips the resize.
                if (emptyIconTransform == null && emptyIconChanger != null)
                {
                    emptyIconTransform = emptyIconChanger.GetComponent<RectTransform>();
                }
                return emptyIconTransform;
            }
        }

        private Vector2 IconSize
        {
            get
            {
                if (!iconSize.HasValue)
                {
                    // For example, a normal rect 700 wide and 40 high gives an icon of 100 by 40.
                    iconSize = new Vector2(NormalIconTransform.sizeDelta.x / MAX_RARITY, NormalIconTransform.sizeDelta.y);
                }
                return iconSize.Value;
            }
        }

        public void Init(int rarity, int numberOfEvos)
        {
            UpdateView(rarity, numberOfEvos);
        }

        public void UpdateView(int rarity)
        {
            SetSprite(rarity, normalIconChanger, NormalIconTransform);
        }

        public void UpdateView(int rarity, int numberOfEvos)
        {
            //disable based on max evolutions + rarity, lights up rarity
            SetSprite(numberOfEvos + rarity, emptyIconChanger, EmptyIconTransform);
            // The empty layer is drawn first, so it sits under the normal one. With rarity 3 and 2
            // evolutions, and a 100-wide icon, the layer widths are 500 and 300.
            SetSprite(rarity, normalIconChanger, NormalIconTransform);
        }

        private void SetSprite(int i, SpriteChanger spriteChanger, RectTransform spriteTransform)
        {
            // Counts outside 1 to 7 change nothing. For example, rarity 6 with 2 evolutions gives
            // 8, and the empty layer keeps its previous sprite and width.
            if (i < MIN_RARITY || i > MAX_RARITY) return;
            if (spriteChanger != null)
            {
                // The sprite is looked up by the count's digits, so rarity 3 asks for "3".
                spriteChanger.UpdateView(i.ToString());
            }
            if (spriteTransform != null)
            {
                // IconSize is read before sizeDelta is assigned, so the first call still measures
                // the normal layer at its original width.
                spriteTransform.sizeDelta = new Vector2(IconSize.x * i, IconSize.y);
            }
        }
    }
}
