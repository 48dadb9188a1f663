/*
 * Sets the shown sprite to a currency icon from the Currency sprite atlas. The icon is found by a
 * name built from the item id and the sprite type for the product type. Whatever the lookup
 * returns is passed to SetSprite.
 */
using UnityEngine;
using BridaFen.Pulse.App.Controllers.Common;
using BridaFen.Pulse.Domain.BankModule.Constants;
using BridaFen.Pulse.Presentation.Views.Common;

namespace BridaFen.Pulse.Presentation.Views.GamerViewModule
{
    public class CurrencyDynamicSpriteController : DynamicSpriteController<BankConstants.ProductType, DynamicSpriteView>
    {
        private Sprite GetDynamicCollectionAndSprite(int productType, long itemId)
        {
            Sprite sprite = null;
            sprite = _spriteCacheRepository.GetSpriteInAtlasByName(AssetPath.GetSpriteAtlasTagStringName(SpriteAtlasTag.Currency), AssetPath.GetCurrencyIconName(GetSpriteType(productType), itemId));

            return sprite;
        }

        public void SetCurrencySprite(int productType, long itemId)
        {
            Sprite sprite = GetDynamicCollectionAndSprite(productType, itemId);
            SetSprite(sprite);
        }
    }
}
