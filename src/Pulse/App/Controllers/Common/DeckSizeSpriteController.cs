/*
 * Picks the deck-size icon from the deck sprite atlas by a name derived from the size value, and
 * applies it whenever the write-only deckSize property is set.
 */
using BridaFen.Pulse.App.Controllers.Card;
using BridaFen.Pulse.Presentation.Views.Common;
using BridaFen.Pulse.Presentation.Views;
using UnityEngine;
using UnityEngine.UI;


namespace BridaFen.Pulse.App.Controllers.Common
{
    /// <summary>
    /// Shows the icon sprite for the size of a deck.
    /// </summary>
    public class DeckSizeSpriteController : DynamicSpriteController<Const.DeckSize, DynamicSpriteView>
    {
        protected override Sprite GetDynamicSprite(Const.DeckSize spriteType)
        {
            Sprite sprite = null;
            // Looks the sprite up in the cached atlas tagged for decks, using the icon name
            // AssetPath builds for this size.
            sprite = _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.Deck), AssetPath.GetDeckSizeIconName(spriteType));
            
            return sprite;
        }

        public Const.DeckSize deckSize
        {
            set
            {
                // Each assignment does a fresh atlas lookup before passing the sprite to
                // SetSprite.
                Sprite sprite = GetDynamicSprite(value);
                SetSprite(sprite);
            }
        }
    }
}
