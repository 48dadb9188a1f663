/*
 * Shows the icon for an energy type. The icon is taken by name from the currency sprite atlas
 * through the injected sprite cache.
 */
using BridaFen.Pulse.Presentation.Views.Common;
using UnityEngine;

namespace BridaFen.Pulse.App.Controllers.Common
{
    public class EnergyDynamicSpriteController : DynamicSpriteController<Const.EnergyType, DynamicSpriteView>
    {
        protected override Sprite GetDynamicSprite(Const.EnergyType spriteType)
        {
            Sprite sprite = null;
                
            sprite = _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.Currency),AssetPath.GetEnergyIconName(spriteType));
            return sprite;
        }

        /// <summary>
        /// Write-only property. Each assignment looks up and applies the icon at once. If no sprite
        /// is found, the previous icon stays, because SetSprite ignores null.
        /// </summary>
        public Const.EnergyType energyType
        {
            set
            {
                var sprite = GetDynamicSprite(value);
                SetSprite(sprite);
            }
        }
    }
}
